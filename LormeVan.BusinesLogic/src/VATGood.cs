/*
 * Keeps VAT groups in the VatsGroups table with code, display name and a decimal rate. The public
 * methods only forward to private helpers, each of which opens its own connection, runs one SQL
 * statement and turns a SqlException into a logged false or null result. Insert stores the new
 * identity in ID; update and delete act on the row with the current ID.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace LormeVan.BusinesLogic
{
    public class VATGood : Dictionarу
    {
        private const string TableName = "VatsGroups";
        /// <summary>
        /// The rate stored in the VatValue column; it is passed to SQL unchanged, with no range
        /// check.
        /// </summary>
        public decimal VatValue { get; set; }
        public string GetMaxCode()
        {
            return GetMaxCode(TableName);
        }
        public bool AddVAT()
        {
            return InsertVATBase();
        }
        public bool UpdateVAT()
        {
            return UpdateVATBase();
        }
        public bool RemoveVAT()
        {
            return RemoveVATBase();
        }
        public static DataTable GetVATGroups()
        {
            return new VATGood().GetVATGroupsBase();
        }
        private DataTable GetVATGroupsBase()
        {
            try
            {
                // The returned table is named like the database table and ordered by ID.
                DataTable table = new DataTable(TableName);
                using (SqlConnection cn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    SqlDataAdapter da = new SqlDataAdapter("SELECT [ID], [Code], [DisplayName], [VatValue] FROM [VatsGroups] ORDER BY [ID]", cn);
                    cn.Open();
                    da.Fill(table);
                    return table;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex);
                return null;
            }
        }
        private bool InsertVATBase()
        {
            try
            {
                using (SqlConnection cn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    cn.Open();
                    // The second statement returns the identity created by this insert, which
                    // becomes ID; a null result converts to 0 and yields false.
                    SqlCommand cmd = new SqlCommand("INSERT INTO [VatsGroups] ([Code], [DisplayName], [VatValue]) VALUES (@Code, @DisplayName, @VatValue) SELECT SCOPE_IDENTITY()", cn);
                    cmd.Parameters.AddWithValue("@Code", Code);
                    cmd.Parameters.AddWithValue("@DisplayName", DisplayName);
                    cmd.Parameters.AddWithValue("@VatValue", VatValue);
                    ID = Convert.ToInt32(cmd.ExecuteScalar());
                    return ID > 0;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex);
                return false;
            }
        }
        private bool UpdateVATBase()
        {
            try
            {
                using (SqlConnection cn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    cn.Open();
                    SqlCommand cmd = new SqlCommand("UPDATE [VatsGroups] SET [Code] = @Code, [DisplayName] = @DisplayName, [VatValue] = @VatValue WHERE [ID] = @RecordID", cn);
                    // Targets the row whose ID equals this object's ID; false means no such row
                    // exists.
                    cmd.Parameters.AddWithValue("@RecordID", ID);
                    cmd.Parameters.AddWithValue("@Code", Code);
                    cmd.Parameters.AddWithValue("@DisplayName", DisplayName);
                    cmd.Parameters.AddWithValue("@VatValue", VatValue);
                    int res = cmd.ExecuteNonQuery();
                    return res > 0;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex);
                return false;
            }
        }
        private bool RemoveVATBase()
        {
            try
            {
                using (SqlConnection cn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    cn.Open();
                    // Deletes only when no row in Goods refers to this VAT group, so a group still
                    // in use leaves 0 rows affected and the method returns false.
                    SqlCommand cmd = new SqlCommand("DELETE FROM [VatsGroups] WHERE [ID] = @ID AND [ID] NOT IN (SELECT DISTINCT [VatGroupID] FROM [Goods] WHERE [VatGroupID] = @ID)", cn);
                    cmd.Parameters.AddWithValue("@ID", ID);
                    int res = cmd.ExecuteNonQuery();
                    return res > 0;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex);
                return false;
            }
        }
    }
}
