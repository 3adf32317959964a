using System;
using System.Data.SqlClient;

// Members that callers of these 017 classes use and the classes lack (written from the callers).
namespace LormeVan.BusinesLogic
{
    public static partial class Excises
    {
        /// <summary>
        /// Записать марку со статусом, количеством, справками А и Б и ТТН УТМ (037 fChestnyZnak)
        /// </summary>
        /// <returns>Число записанных строк, 0 при ошибке</returns>
        public static int AddExcise(string excise, EStatusExcise status, int objectId, int goodId, decimal quantity, string formA, string formB, int ttnUtmId)
        {
            int result = 0;
            try
            {
                using (SqlConnection con = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    con.Open();
                    // As UpdateExciseStatus: the rows of the mark are updated, and a row is added when there is none.
                    SqlCommand command = new SqlCommand("UPDATE [EGAISExcise] SET [Status] = @Status, [EditedDateTime] = GETDATE(), [Quantity] = @Quantity, " +
                        "[FormA] = @FormA, [FormB] = @FormB, [TTNUTMID] = @TTNUTMID WHERE [Excise] = @Excise", con);
                    command.Parameters.AddWithValue("@Excise", excise);
                    command.Parameters.AddWithValue("@Status", (int)status);
                    command.Parameters.AddWithValue("@Quantity", quantity);
                    command.Parameters.AddWithValue("@FormA", formA);
                    command.Parameters.AddWithValue("@FormB", formB);
                    command.Parameters.AddWithValue("@TTNUTMID", ttnUtmId);
                    result = Convert.ToInt32(command.ExecuteNonQuery());
                    if (result == 0)
                    {
                        command.CommandText = "INSERT INTO [dbo].[EGAISExcise] ([ObjectID], [GoodID], [Quantity], [FormA], [FormB], [Excise], [EditedDateTime], " +
                            "[Status], [TTNUTMID], [Note]) VALUES(@ObjectID, @GoodID, @Quantity, @FormA, @FormB, @Excise, GETDATE(), @Status, @TTNUTMID, '')";
                        command.Parameters.AddWithValue("@ObjectID", objectId);
                        command.Parameters.AddWithValue("@GoodID", goodId);
                        result = Convert.ToInt32(command.ExecuteNonQuery());
                    }
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex);
            }
            return result;
        }
    }
}
