/*
 * Keeps extra per-object data for an organization in the AlcoDeclObjects table, keyed by the pair
 * of OrgAlcoID and the inherited ID. A caller fills the inherited fields with GetObj and sets
 * OrgAlcoID. It can then read the stored address string with GetData, write it back with
 * InsUpdOrgData, or set the Deleted flag with UpdateStatus. Each database method opens its own
 * connection from CurrentSettings_v2.ConnectionString. Any exception is logged through AppLogs and
 * swallowed, so callers get no signal that a read or write failed.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using LormeVan.BusinesLogic;

namespace PelvoZa
{
    public class ObjectAlco : Object_v3
    {
        public int OrgAlcoID { get; set; }
        /// <summary>
        /// The default joins ten null strings with '^', which gives nine carets and so ten empty
        /// fields. GetData replaces it with whatever Address text is stored, with no check on its
        /// field count.
        /// </summary>
        public string AddressSplit { get; set; } = string.Join("^", (new string[10]) );

        /// <summary>
        /// Copies only the listed base members from obj. OrgAlcoID and AddressSplit keep their
        /// current values, so OrgAlcoID must be set separately before any database call.
        /// </summary>
        public void GetObj(Object_v3 obj)
        {
            ID = obj.ID;
            Code = obj.Code;
            DisplayName = obj.DisplayName;
            PrintName = obj.PrintName;
            Address = obj.Address;
            TaxNumber = obj.TaxNumber;
            UniqueCode = obj.UniqueCode;
            DocPrefix = obj.DocPrefix;
            OrganizationID = obj.OrganizationID;
            PriceGroupID = obj.PriceGroupID;
            Note = obj.Note;
            GroupID = obj.GroupID;
            Status = obj.Status;
        }
        public void InsUpdOrgData()
        {
            try
            {
                using (SqlConnection cnn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    cnn.Open();
                    SqlCommand cmd = cnn.CreateCommand();

                    // One batch upserts the row. An existing pair gets only its Address changed. A
                    // new pair is inserted with empty Accountant, Director and License and with
                    // Deleted 0, so those columns are never overwritten here.
                    cmd.CommandText = "If Exists(select ID from [AlcoDeclObjects] where OrganizationID = @OrganizationID and ObjectID = @ObjectID) " +
                        "Update AlcoDeclObjects Set Address = @Address " +
                        " where OrganizationID = @OrganizationID and ObjectID = @ObjectID " +
                        " else Insert into dbo.[AlcoDeclObjects] (OrganizationID, ObjectID, Address, Accountant, Director, License, Deleted) " +
                        "values (@OrganizationID,@ObjectID,@Address,'', '','', 0)";

                    cmd.Parameters.AddWithValue("OrganizationID", OrgAlcoID);
                    cmd.Parameters.AddWithValue("ObjectID", ID);
                    cmd.Parameters.AddWithValue("Address", AddressSplit);
                    cmd.ExecuteScalar();
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "MethodName: ObjectAlco.InsUpdOrgData.", ELogStatus.Error, false, true);
            }
        }
        public void UpdateStatus(bool deleted = false)
        {
            try
            {
                using (SqlConnection cnn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    cnn.Open();
                    SqlCommand cmd = cnn.CreateCommand();

                    cmd.CommandText = "Update AlcoDeclObjects SET Deleted = @Deleted " +
                         "WHERE OrganizationID = @OrganizationID and ObjectID = @ObjectID";
                    cmd.Parameters.AddWithValue("OrganizationID", OrgAlcoID);
                    cmd.Parameters.AddWithValue("ObjectID", ID);
                    // Convert.ToInt32 turns the flag into 1 for true and 0 for false.
                    cmd.Parameters.AddWithValue("Deleted", Convert.ToInt32(deleted));
                    AppLogs.MessageLog(Convert.ToInt32(!deleted).ToString(), ELogStatus.Error, false);
                    cmd.ExecuteScalar();
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "MethodName: ObjectAlco.UpdateStatus.", ELogStatus.Error, false, true);
            }
        }
        public void GetData()
        {
            try
            {
                using (SqlConnection cnn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    cnn.Open();
                    SqlCommand cmd = cnn.CreateCommand();

                    cmd.CommandText = "Select Address " +
                        "from AlcoDeclObjects " +
                        "WHERE OrganizationID = @OrganizationID AND ObjectID = @ObjectID";

                    cmd.Parameters.AddWithValue("OrganizationID", OrgAlcoID);
                    cmd.Parameters.AddWithValue("ObjectID", ID);
                    object res = cmd.ExecuteScalar();
                    // A missing row yields null and leaves AddressSplit unchanged, for example
                    // still the ten-field default. A database NULL comes back as DBNull, whose
                    // ToString gives an empty string.
                    if(res != null)
                    {
                        AddressSplit = res.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "MethodName: ObjectAlco.GetData.", ELogStatus.Error, false, true);
            }
        }
    }
}
