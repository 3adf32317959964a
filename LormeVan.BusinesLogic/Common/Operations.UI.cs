using System;
using System.Data.SqlClient;

namespace LormeVan.BusinesLogic
{
    public static partial class Operations
    {
        /// <summary>
        /// Цена прихода первой проведённой закупки товара (с характеристикой строки); 0, если закупок не было
        /// </summary>
        public static decimal GetPriceFirstSupplier(OperationData opData, Operation op)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                using (SqlCommand command = new SqlCommand(
                    "SELECT TOP 1 [PriceIn] FROM [Operations] WHERE [OperType] = @OperType AND [GoodID] = @GoodID AND [AttributeID] = @AttributeID AND [Status] = 1 ORDER BY [CreatedDateTime], [ID]", connection))
                {
                    command.Parameters.AddWithValue("@OperType", (int)ECodeOperationType.Purchase);
                    command.Parameters.AddWithValue("@GoodID", op.Good?.ID ?? 0);
                    command.Parameters.AddWithValue("@AttributeID", op.AttributeID);
                    connection.Open();
                    object result = command.ExecuteScalar();
                    return result == null || result == DBNull.Value ? 0 : Convert.ToDecimal(result);
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, "", ELogStatus.Information, false, true);
                return 0;
            }
        }
    }
}
