/*
 * Writes one bonus row for a partner into the Bonuses table. Each row is stamped with the local
 * current time and the active user's ID. Success or failure comes back as a bool instead of an
 * exception.
 */
using System;
using System.Data.SqlClient;

namespace LormeVan.BusinesLogic
{
    class BonusSystem
    {
        /// <summary>
        /// The defaults are object ID 0, an empty note, an empty transaction and Active status. The
        /// method returns true only when at least one row is inserted, and returns false after
        /// logging any exception.
        /// </summary>
        public bool InsertBonuseBase(int partnerId, decimal sum, int objectId = 0, string note = "", string transaction = "", EBonuseStatus eBonuseStatus = EBonuseStatus.Active)
        {
            try
            {
                using (SqlConnection sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();

                    string query = "INSERT INTO [Bonuses]" +
                       "([PartnerID],[Sum],[CreatedDate],[UserID],[ObjectID],[Transaction],[Status],[Note])" +
                       " VALUES" +
                       " (@PartnerID, @Sum, @CreatedDate, @UserID, @ObjectID, @Transaction, @Status, @Note)";

                    SqlCommand sqlCommand = new SqlCommand(query, sqlConnection);
                    sqlCommand.Parameters.AddWithValue("@PartnerID", partnerId);
                    sqlCommand.Parameters.AddWithValue("@Sum", sum);
                    // Local machine time from DateTime.Now, not UTC.
                    sqlCommand.Parameters.AddWithValue("@CreatedDate", DateTime.Now);
                    // If ActiveUser is null this line throws, and the catch turns that into a
                    // false result.
                    sqlCommand.Parameters.AddWithValue("@UserID", CurrentSettings_v2.ActiveUser.ID);
                    sqlCommand.Parameters.AddWithValue("@ObjectID", objectId);
                    sqlCommand.Parameters.AddWithValue("@Transaction", transaction);
                    // The status is stored as the enum's integer value, so renumbering
                    // EBonuseStatus changes the meaning of rows already saved.
                    sqlCommand.Parameters.AddWithValue("@Status", (int)eBonuseStatus);
                    sqlCommand.Parameters.AddWithValue("@Note", note);

                    return sqlCommand.ExecuteNonQuery() > 0;
                }
            }
            catch(Exception exc)
            {
                AppLogs.MessageLog(exc);
                return false;
            }
        }
    }
}
