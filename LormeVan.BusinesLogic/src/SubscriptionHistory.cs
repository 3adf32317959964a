/*
 * Appends one status entry for a subscription to the SubscriptionHistory table, stamped with the
 * time the entry object was created. The static Add builds the entry and inserts it in one call.
 * It returns true when a row was written and false, after logging, on any exception.
 */
using System;
using System.Data.SqlClient;

namespace LormeVan.BusinesLogic
{
    public class SubscriptionHistory
    {
        public int ID { get; set; }

        public int SubscriptionID { get; set; }

        public DateTime CreatedDateTime { get; set; } = DateTime.Now;

        public byte Status { get; set; }

        public SubscriptionHistory(int subscriptionID, ESubscriptionHistoryStatus eSubscriptionHistoryStatus)
        {
            SubscriptionID = subscriptionID;
            // In the default unchecked context the cast to byte keeps only the low byte, so only
            // status values from 0 to 255 are stored unchanged.
            Status = (byte)eSubscriptionHistoryStatus;
        }

        public static bool Add(int subscriptionID, ESubscriptionHistoryStatus eSubscriptionHistoryStatus)
        {            
            return new SubscriptionHistory(subscriptionID, eSubscriptionHistoryStatus).InsertBase();
        }

        private bool InsertBase()
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    string queryText = "INSERT INTO [dbo].[SubscriptionHistory] ([SubscriptionID], [CreatedDateTime], [Status]) VALUES (@SubscriptionID, @CreatedDateTime, @Status)";

                    SqlCommand command = new SqlCommand(queryText, connection);

                    command.Parameters.AddWithValue("@SubscriptionID", SubscriptionID);
                    command.Parameters.AddWithValue("@CreatedDateTime", CreatedDateTime);
                    command.Parameters.AddWithValue("@Status", Status);

                    // A single inserted row gives an affected count of 1 and therefore true.
                    return command.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [SubscriptionHistory.InsertBase]");

                return false;
            }
        }
    }
}
