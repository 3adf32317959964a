/*
 * Reads the ID and Name rows of the [PaymentsTypes] database table into a DataTable and writes
 * edits made to such a table back to the database. GetTypes creates a throwaway instance to reach
 * the private query. ChangeTypes walks the rows by their RowState and sends each one to the
 * insert, update or delete helper. Every helper opens its own connection and logs any
 * SqlException, returning null or false instead of throwing.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.Serialization.Json;
using System.Web;
using System.Windows.Forms;

namespace LormeVan.BusinesLogic
{
    public partial class PaymentsTypes
    {
        #region <Статический метод>
        public static DataTable GetTypes()
        {
            PaymentsTypes Obj = new PaymentsTypes();
            // Returns null when the query fails with a SqlException, so callers must check the
            // result before binding it.
            return Obj.GetTypesBase();
        }
        #endregion

        #region <PaymentsTypes>
        private DataTable GetTypesBase()
        {
            try
            {
                DataTable dt = new DataTable("PaymentsTypes");
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();
                    SqlDataAdapter da = new SqlDataAdapter("SELECT [ID], [Name] FROM [PaymentsTypes]", conn);
                    // A CommandTimeout of 0 lets the SELECT run without a time limit.
                    da.SelectCommand.CommandTimeout = 0;
                    da.Fill(dt);
                    return dt;
                }
            }
            catch (SqlException SQLex)
            {
                AppLogs.MessageLog(SQLex);
                return null;
            }
        }
        public void ChangeTypes(DataTable dtTypes)
        {
            // Unchanged rows are skipped. The loop itself never calls AcceptChanges, so row states
            // stay as they were and a second call would send the same changes again. Each helper
            // catches its own SqlException and returns false, so one failing row does not stop the
            // loop.
            foreach (DataRow row in dtTypes.Rows)
            {
                if (row.RowState == DataRowState.Added)
                {
                    //AcceptChanges обязательно вызываем после анализа всех строк DataRowState
                    InsertTypeBase(row["Name"].ToString());
                }
                else if (row.RowState == DataRowState.Modified)
                {
                    UpdateTypeBase(Convert.ToInt32(row["ID"]), row["Name"].ToString());
                }
                else if (row.RowState == DataRowState.Deleted)
                {
                    // Reading current values of a deleted row throws, so the ID comes from the
                    // Original version.
                    DeleteTypeBase(Convert.ToInt32(row["ID", DataRowVersion.Original]));
                }
            }
        }
        private bool InsertTypeBase(string Name)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();
                    // SCOPE_IDENTITY in the same batch returns the identity created by this
                    // insert, and ExecuteScalar reads it from the first column of the first row.
                    SqlCommand cmd = new SqlCommand("INSERT INTO [PaymentsTypes] (Name) VALUES (@Name) SELECT SCOPE_IDENTITY()", conn);
                    cmd.Parameters.AddWithValue("@Name", Name);
                    int AccountingObjectID = Convert.ToInt32(cmd.ExecuteScalar());
                    // A positive new ID counts as success.
                    return AccountingObjectID > 0;
                }
            }
            catch (SqlException SQLex)
            {
                AppLogs.MessageLog(SQLex);
                return false;
            }
        }
        private bool UpdateTypeBase(int ID, string Name)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();
                    SqlCommand cmd = new SqlCommand("UPDATE [PaymentsTypes] SET [Name] = @Name WHERE [ID] = @ID", conn);
                    cmd.Parameters.AddWithValue("@Name", Name);
                    cmd.Parameters.AddWithValue("@ID", ID);
                    int rows = cmd.ExecuteNonQuery();
                    // False when no row has the given ID.
                    return rows > 0;
                }
            }
            catch (SqlException SQLex)
            {
                AppLogs.MessageLog(SQLex);
                return false;
            }
        }
        private bool DeleteTypeBase(int ID)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();
                    SqlCommand cmd = new SqlCommand("DELETE FROM [PaymentsTypes] WHERE [ID] = @ID", conn);
                    cmd.Parameters.AddWithValue("@ID", ID);
                    int rows = cmd.ExecuteNonQuery();
                    // False when no row had the given ID, so nothing was deleted.
                    return rows > 0;
                }
            }
            catch (SqlException SQLex)
            {
                AppLogs.MessageLog(SQLex);
                return false;
            }
        }

        #endregion
    }



}
