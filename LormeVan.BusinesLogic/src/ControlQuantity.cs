/*
 * Loads the per-object stock limits kept in the GoodsQuantityControl table, each pairing a good
 * with a minimum stock quantity. The static GetAllQuantityControl creates the output list and
 * hands it to a private instance method. That method opens its own connection, selects the rows
 * for one object ID and adds one ControlQuantity per row. The bool result is true when the query
 * ran, including when it matched nothing, and false after a SqlException has been logged.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Управление ограничениями кол-ва товара, не ниже установленного в текущем объекте
    /// </summary>
    public class ControlQuantity
    {
        /// <summary>
        /// ID товара
        /// </summary>
        public int GoodID { get; set; }
        /// <summary>
        /// ID объекта
        /// </summary>
        public int ObjectID { get; set; }
        /// <summary>
        /// Остаток, не ниже которого можно продавать товар
        /// </summary>
        public decimal Quantity { get; set; }
        #region GetData
        /// <summary>
        /// Получить список установлленных ограничений на текущем объекте
        /// </summary>
        /// <param name="objectID"></param>
        /// <param name="controlQuantities"></param>
        /// <returns></returns>
        public static bool GetAllQuantityControl(int objectID, out List<ControlQuantity> controlQuantities)
        {
            // The list is created before the query, so the out parameter is always assigned; on
            // failure the caller gets an empty or partly filled list, never null.
            controlQuantities = new List<ControlQuantity>();
            return new ControlQuantity().GetAllQuantityControlBase(objectID, controlQuantities);
        }
        /// <summary>
        /// Базовый метод
        /// </summary>
        /// <param name="objectID"></param>
        /// <param name="controlQuantities"></param>
        /// <returns></returns>
        private bool GetAllQuantityControlBase(int objectID, List<ControlQuantity> controlQuantities)
        {
            try
            {
                using (var connect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connect.Open();
                    var command = new SqlCommand("SELECT [GoodID], [ObjectID], [Quantity] " +
                                                    "FROM [GoodsQuantityControl] " +
                                                    "WHERE [ObjectID] = @ObjectID", connect);
                    command.Parameters.AddWithValue("@ObjectID", objectID);
                    var reader = command.ExecuteReader();
                    #region LoadData
                    // No matching rows is a normal outcome: the method reports success and the
                    // list stays empty.
                    if (!reader.HasRows) return true;
                    while (reader.Read())
                    {
                        // Columns are read by position, so the SELECT must keep the order GoodID,
                        // ObjectID, Quantity; Quantity is read as a double and converted to
                        // decimal.
                        var quantity = new ControlQuantity()
                        {
                            GoodID = reader.GetInt32(0),
                            ObjectID = reader.GetInt32(1),
                            Quantity = Convert.ToDecimal(reader.GetDouble(2))
                        };
                        controlQuantities.Add(quantity);
                    } 
                    #endregion
                    return true;
                }

            }
            catch (SqlException ex)
            {
                // Only SqlException is caught here; other exception types pass on to the caller.
                AppLogs.MessageLog(ex);
                return false;
            }
        }
        #endregion
    }
}
