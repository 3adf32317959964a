/*
 * Loads stock quantities per object, good and attribute from a stored procedure into a list, then
 * answers lookups against that list in memory. GetQuantities runs GetQuantitiesBase once for an
 * object. GetQuantity and GetGoodStore then search the returned list by good and attribute, so the
 * database is read once per list rather than once per lookup. Lookup misses and database errors
 * are logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace LormeVan.BusinesLogic
{
    public partial class GoodStore
    {
        /// <summary>
        /// ID объекта
        /// </summary>
        public int ObjectID { get; set; }
        
        /// <summary>
        /// ID товара
        /// </summary>
        public int GoodID { get; set; }

        /// <summary>
        /// ID характеристики
        /// </summary>
        public int AttributeID { get; set; }

        /// <summary>
        /// Количество товара
        /// </summary>
        public decimal Quantity { get; set; }

        /// <summary>
        /// Получить количество для объекта
        /// </summary>
        /// <param name="objectID">Объект</param>
        public static List<GoodStore> GetQuantities(int objectID = 0)
        {
            // The bool result is ignored. With no rows the list is empty; after a logged error it
            // holds only the rows read before the error.
            new GoodStore().GetQuantitiesBase(out List<GoodStore> store, objectID);
            return store;
        }

        /// <summary>
        /// Получить количество в наборе с заданным списком товаров
        /// </summary>
        public static decimal GetQuantity(List<GoodStore> stores, int goodID, int attributeID)
        {
            // ObjectID is not part of the match, so in a list holding several objects the first
            // row for the good and attribute wins. A miss logs a warning and returns 0, which
            // callers cannot tell apart from zero stock.
            var store = stores.FirstOrDefault(s => s.GoodID == goodID && s.AttributeID == attributeID);
            if (store == null)
            {
                AppLogs.MessageLog($@"Не удалось получить количество в наборе данных для товара с GoodID:{goodID} и AttributeID:{attributeID}", ELogStatus.Warning, false);
                return 0;
            }
            return store.Quantity;
        }

        /// <summary>
        /// Получить запись остатка по ID товара и ID атрибута
        /// </summary>
        public static GoodStore GetGoodStore(List<GoodStore> stores, int goodID, int attributeID = 0)
        {
            // Same lookup as GetQuantity, but returns the record itself, or null on a miss;
            // attributeID defaults to 0.
            var store = stores.FirstOrDefault(g => g.GoodID == goodID && g.AttributeID == attributeID);
            if (store == null)
            {
                AppLogs.MessageLog($@"Не удалось получить количество в наборе данных для товара с GoodID:{goodID} и AttributeID:{attributeID}", ELogStatus.Warning, false);
                return null;
            }
            return store;
        }

        /// <summary>
        /// Получить количество из БД
        /// </summary>
        /// <param name="objectID">ID объекта</param>
        /// <returns>Успешно/Исключение</returns>
        private bool GetQuantitiesBase(out List<GoodStore> store, int objectID, DateTime? before = null)
        {
            // Assigned before the try, so the out parameter is set even when an exception is
            // caught.
            store = new List<GoodStore>();

            try
            {
                using SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString);
                connection.Open();
                // When before has a value, sp_GetQuantityOnDate is used and @Before is added.
                // GetQuantities passes no date, so it always runs sp_GetQuantity. CommandTimeout 0
                // lets the procedure run without a time limit.
                SqlCommand command = new SqlCommand(before.HasValue ? "sp_GetQuantityOnDate" : "sp_GetQuantity", connection)
                {
                    CommandTimeout = 0,
                    CommandType = CommandType.StoredProcedure
                };
                command.Parameters.AddWithValue("@ObjectID", objectID);
                if (before.HasValue) command.Parameters.AddWithValue("@Before", before.Value);
                SqlDataReader sqlReader = command.ExecuteReader();

                // An empty result returns false even though no error occurred.
                if (!sqlReader.HasRows) return false;

                //Объявляем ключи
                int iObjectID = sqlReader.GetOrdinal("ObjectID");
                int iGoodID = sqlReader.GetOrdinal("GoodID");
                int iAttributeID = sqlReader.GetOrdinal("AttributeID");
                int iQuantity = sqlReader.GetOrdinal("Quantity");

                while (sqlReader.Read())
                {
                    // Quantity goes through Convert.ToDecimal, so any numeric column type is
                    // accepted. A NULL in any column throws; the exception is logged and the rows
                    // read earlier stay in the list.
                    GoodStore goodStore = new GoodStore()
                    {
                        ObjectID = sqlReader.GetInt32(iObjectID),
                        GoodID = sqlReader.GetInt32(iGoodID),
                        AttributeID = sqlReader.GetInt32(iAttributeID),
                        Quantity = Convert.ToDecimal(sqlReader.GetValue(iQuantity))
                    };

                    store.Add(goodStore);
                }

                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Метод [GoodStore.GetQuantityBase]");
                return false;
            }
        }
    }
}
