/*
 * Holds goods prices from the GoodsPrices table as a list in memory and writes changes back.
 * GetAllPrices loads every row, ordered by good and price group. GetPrice and UpdateInsertPrice
 * find an entry in that list by the pair of GoodID and PriceGroupID. UpdateInsertPrice uses a mode
 * argument to decide whether the new price is saved, stores it through an update that falls back
 * to an insert, and keeps the list matching. Prices are held as double and handed to callers as
 * decimal.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Цены на товары и услуги
    /// </summary>
    public class Price
    {
        
        /// <summary>
        /// Уникальный ID
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// ID товара/услуги
        /// </summary>
        public int GoodID { get; set; }
        /// <summary>
        /// Цена на продажу
        /// </summary>
        public double PriceOut { get; set; }
        /// <summary>
        /// Ценовая группа, указаные в таблице [PriceGroups]
        /// </summary>
        public int PriceGroupID { get; set; }

        #region GetData
        public static List<Price> GetAllPrices()
        {
            // The bool result is ignored; the list is empty when the table has no rows or loading
            // fails.
            new Price().GetPricesBase(out List<Price> prices);
            return prices;
        }
        /// <summary>
        /// Получить цену для типа цены
        /// </summary>
        /// <param name="prices"></param>
        /// <param name="goodID"></param>
        /// <param name="priceGroupID"></param>
        /// <returns></returns>
        public static decimal GetPrice(List<Price> prices, int goodID, int priceGroupID)
        {
            // Looks up the first entry for the good and price group; with no entry the price is 0,
            // so a missing price and a zero price look the same.
            Price price = prices.FirstOrDefault(p => p.GoodID == goodID && p.PriceGroupID == priceGroupID);
            if (price == null) return decimal.Zero;
            return Convert.ToDecimal(price.PriceOut);
        }
        /// <summary>
        /// Метод обновления новой цены
        /// </summary>
        /// <param name="prices"></param>
        /// <param name="goodID"></param>
        /// <param name="priceOut"></param>
        /// <param name="priceGroupID"></param>
        /// <param name="saveChangePriceInBase"></param>
        public static void UpdateInsertPrice(List<Price> prices, int goodID, decimal priceOut, int priceGroupID, int saveChangePriceInBase)
        {
            // The mode selects the behaviour: 0 never saves; 1 writes only when there is no price
            // yet or the stored one is 0; any other value always overwrites. Example in mode 1: a
            // stored 150 with a new 170 keeps 150, while a stored 0 becomes 170.
            if (saveChangePriceInBase == 0) return;
            Price price = prices.FirstOrDefault(p => p.GoodID == goodID && p.PriceGroupID == priceGroupID);
            if (price == null)
            {
                price = new Price()
                {
                    GoodID = goodID,
                    PriceOut = Convert.ToDouble(priceOut),
                    PriceGroupID = priceGroupID
                };
                // A new entry joins the list only after the database write succeeded, so the list
                // does not gain prices the table lacks.
                if (!price.UpdateInsertPriceBase()) return;
                prices.Add(price);
            }
            else
            {
                if (saveChangePriceInBase == 1 && price.PriceOut != 0D) return;
                // The existing entry is changed in place before the database write.
                price.PriceOut = Convert.ToDouble(priceOut);
                price.UpdateInsertPriceBase();
            }
        }
        /// <summary>
        /// Базовый метод
        /// </summary>
        /// <param name="prices"></param>
        /// <returns></returns>
        private bool GetPricesBase(out List<Price> prices)
        {
            // Assigned before the try so the out parameter is set on every path.
            prices = new List<Price>();
            try
            {
                using (var connect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connect.Open();
                    var command = new SqlCommand("SELECT [ID], [GoodID], [Price], [PriceGroupID] " +
                                                    "FROM [GoodsPrices] " +
                                                    "ORDER BY [GoodID], [PriceGroupID]", connect);
                    var reader = command.ExecuteReader();
                    #region Load Data
                    // An empty table is reported as false, the same result as an error, with the
                    // list left empty.
                    if (!reader.HasRows) return false;
                    // Ordinals are looked up once by column name, so the loop does not depend on
                    // column order; Price is read as a double.
                    var indID = reader.GetOrdinal("ID");
                    var indGoodID = reader.GetOrdinal("GoodID");
                    var indPrice = reader.GetOrdinal("Price");
                    var indPriceGroup = reader.GetOrdinal("PriceGroupID");
                    while (reader.Read())
                    {
                        var price = new Price()
                        {
                            ID = reader.GetInt32(indID),
                            GoodID = reader.GetInt32(indGoodID),
                            PriceOut = reader.GetDouble(indPrice),
                            PriceGroupID = reader.GetInt32(indPriceGroup)
                        };
                        prices.Add(price);
                    }
                    #endregion
                    return true;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, $"Метод [{nameof(Price)}.{nameof(GetPricesBase)}]");
                return false;
            }
        } 
        #endregion

        #region SetData
        /// <summary>
        /// Обновить\вставить цену
        /// </summary>
        /// <returns></returns>
        private bool UpdateInsertPriceBase()
        {
            try
            {
                using (var connect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connect.Open();
                    // Tries an update first; zero affected rows means no price exists for this
                    // good and group, and only then is a row inserted. Example: good 10 in group 2
                    // with no row gives update 0, then insert 1, so the result is true.
                    var query = $"UPDATE [GoodsPrices] " +
                                "SET [Price] = @Price " +
                                "WHERE [GoodID] = @GoodID AND [PriceGroupID] = @PriceGroupID";
                    var command = new SqlCommand(query, connect);
                    command.Parameters.AddWithValue("@GoodID", GoodID);
                    command.Parameters.AddWithValue("@Price", PriceOut);
                    command.Parameters.AddWithValue("@PriceGroupID", PriceGroupID);
                    var result = command.ExecuteNonQuery();
                    if (result == 0)
                    {
                        // A fresh command is built for the insert, with its parameters added
                        // again.
                        command = new SqlCommand($"INSERT [GoodsPrices]([GoodID], [Price], [PriceGroupID]) " +
                                                    "VALUES (@GoodID, @Price, @PriceGroupID)", connect);
                        command.Parameters.AddWithValue("@GoodID", GoodID);
                        command.Parameters.AddWithValue("@Price", PriceOut);
                        command.Parameters.AddWithValue("@PriceGroupID", PriceGroupID);
                        result = command.ExecuteNonQuery();
                    }
                    return result > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, $"Метод [{nameof(Price)}.{nameof(UpdateInsertPriceBase)}]");
                return false;
            }
        } 
        #endregion
    }
}
