using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace LormeVan.BusinesLogic
{
    public static partial class Operations
    {
        /// <summary>
        /// Есть ли на объекте проведённый переучёт, созданный после date
        /// </summary>
        public static bool IsExistDocument(DateTime date, int objectId) => IsExistDocument(date, objectId, true, ECodeOperationType.Inventory);

        /// <summary>
        /// ID строк черновика текущего документа (тип, номер, объект; статус Draft)
        /// </summary>
        public static bool GetDraftsID(OperationData opData, ref List<int> draftIds)
        {
            draftIds = new List<int>();
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                using (SqlCommand command = new SqlCommand(
                    "SELECT [ID] FROM [Operations] WHERE [OperType] = @OperType AND [DocNumber] = @DocNumber AND [ObjectID] = @ObjectID AND [Status] = @Status", connection))
                {
                    command.Parameters.AddWithValue("@OperType", opData.TypeOperation);
                    command.Parameters.AddWithValue("@DocNumber", opData.CurrentDoc);
                    command.Parameters.AddWithValue("@ObjectID", opData.Object.ID);
                    command.Parameters.AddWithValue("@Status", (int)EDocStatusType.Draft);
                    connection.Open();
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                            draftIds.Add(reader.GetInt32(0));
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Operations.GetDraftsID]", ELogStatus.Error, false, true);
                return false;
            }
        }

        /// <summary>
        /// Удалить строки прежнего черновика документа по их ID
        /// </summary>
        public static bool DeleteDrafts(OperationData opData, List<int> draftIds)
        {
            if (draftIds == null || draftIds.Count == 0) return true;
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                using (SqlCommand command = new SqlCommand { Connection = connection })
                {
                    command.CommandText = "DELETE FROM [Operations] WHERE [ObjectID] = @ObjectID AND [Status] = @Status AND [ID] IN (" +
                        string.Join(", ", draftIds.Select((id, i) => "@ID" + i)) + ")";
                    command.Parameters.AddWithValue("@ObjectID", opData.Object.ID);
                    command.Parameters.AddWithValue("@Status", (int)EDocStatusType.Draft);
                    for (int i = 0; i < draftIds.Count; i++)
                        command.Parameters.AddWithValue("@ID" + i, draftIds[i]);
                    connection.Open();
                    command.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Operations.DeleteDrafts]", ELogStatus.Error, false, true);
                return false;
            }
        }

        /// <summary>
        /// Количество товара в действующих (не аннулированных) резервах продаж объекта
        /// </summary>
        public static decimal GetReserveQuantityBase(int goodId, int objectId)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                using (SqlCommand command = new SqlCommand(
                    "SELECT ISNULL(SUM([Quantity]), 0) FROM [Operations] WHERE [OperType] = @OperType AND [GoodID] = @GoodID AND [ObjectID] = @ObjectID AND [Status] <> @Revoked", connection))
                {
                    command.Parameters.AddWithValue("@OperType", (int)ECodeOperationType.ReserveSale);
                    command.Parameters.AddWithValue("@GoodID", goodId);
                    command.Parameters.AddWithValue("@ObjectID", objectId);
                    command.Parameters.AddWithValue("@Revoked", 0); // аннулированный документ хранится с [Status] = 0 (Document.StatusType)
                    connection.Open();
                    return Convert.ToDecimal(command.ExecuteScalar());
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Operations.GetReserveQuantityBase]", ELogStatus.Error, false, true);
                return 0;
            }
        }
    }

    public static partial class MarkProduction
    {
        /// <summary>
        /// Проверять ли марки строки в Честном знаке (есть марка, подлежащая проверке)
        /// </summary>
        public static bool IsCheckMarkChz(Operation item) => item?.Marks != null && item.Marks.Any(m => m != null && m.IsCheckOISM);
    }
}
