/*
 * Manages purchase prices of goods per price group and attribute. They are cached in
 * TeltaRexData.Prices and, for attribute 0 only, in TeltaRexData.PriceIndex keyed by (good,
 * group). GetAll reloads both caches with the newest database row per good, group and attribute.
 * CalcPriceIn derives a weighted average purchase price from stock. ChangePrice writes a price to
 * the database first and updates PriceIndex only when that write succeeds. ChangePriceRecipe
 * pushes a component's new price into recipe rows and recursively recomputes the prices of recipes
 * built on them. GetEmptyPrices lists active groups as zero-price entries.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace LormeVan.BusinesLogic
{
    public class Price_v3
    {
        public int ID { get; set; }
        public int GoodID { get; set; }
        public int AttributeID { get; set; }
        public decimal Price { get; set; }
        public int PriceGroupID { get; set; }

        /// <summary>
        /// Returns a new empty PriceGroup when PriceGroupID is 0 or the group cache is empty, but
        /// null when the cache is loaded and holds no group with this ID.
        /// </summary>
        public PriceGroup PriceGroup
        {
            get
            {
                if (PriceGroupID == 0 || !TeltaRexData.PriceGroups.Any())
                {
                    return new PriceGroup();
                }

                return TeltaRexData.PriceGroups.FirstOrDefault(p => p.ID == PriceGroupID);
            }
        }
        public string Name { get; set; }

        public static bool GetAll()
        {
            return new Price_v3().GetAllBase();
        }

        public static bool GetEmptyPrices(out List<Price_v3> prices)
        {
            prices = new List<Price_v3>();
            return new Price_v3().GetEmptyPricesBase(prices);
        }
       

        /// <summary>
        /// Takes good, attribute, old price (PriceInNotEdit), new price and quantity from the
        /// operation.
        /// </summary>
        public static decimal CalcPriceIn(Operation op, List<GoodStore> store)
        {
            return CalcPriceIn(op.GoodID, op.AttributeID, op.PriceInNotEdit, op.PriceIn, op.Quantity, store);
        }

        public static decimal CalcPriceIn(int goodId, int attributeId, decimal oldPrice, decimal newPrice, decimal quantity, List<GoodStore> store)
        {
            // PriceInMethod 0 turns averaging off, and a null store also returns the new price
            // unchanged.
            if (CurrentSettings_v2.PriceInMethod == 0 || store == null)
            {
                return newPrice;
            }

            // Stock is summed over every store entry matching the good and attribute, so the list
            // passed in decides which stock counts.
            decimal currStoreQuantity = store.Where(s => s.GoodID.Equals(goodId) && s.AttributeID.Equals(attributeId)).Sum(s => s.Quantity);

            // For example, stock 10 at 5.00 plus 30 arriving at 7.00 gives (50 + 210) / 40 = 6.50.
            // A combined quantity of zero (e.g. 2 sold short, then 2 arriving) has nothing to average:
            // the new price is used.
            if (currStoreQuantity + quantity == 0) { return newPrice; }
            // Rounded to 2 decimals with midpoints away from zero, e.g. 6.125 becomes 6.13.
            return Math.Round((currStoreQuantity * oldPrice + quantity * newPrice) / (currStoreQuantity + quantity), 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Метод последнего изменения цены закупки
        /// </summary>
        /// <param name="goodId">ID товара</param> 
        /// <param name="price">Новая цена закупки</param>
        /// <param name="priceGroupId">ID группы цен в рамках которой следует корректировать закупочную цену</param>
        /// <param name="saveChangePriceInBase">0 - не обновлять цену в базе данных, 1 - обновлять цену так же если в базе закупочная цена = 0 и 3 - обновлять всегда цену закупки в базе данных </param>
        /// <param name="name"></param>
        /// <param name="attributeId"></param>
        public static void ChangePrice(int goodId, decimal price, int priceGroupId, int saveChangePriceInBase, string name = "", int attributeId = 0)
        {
            // Mode 0 never writes. A price missing from the cache is always created, whatever the
            // mode. An existing price is kept by mode 1 unless it is 0, and any other mode
            // overwrites it, including the -1 passed by the recipe methods.
            if (saveChangePriceInBase == 0) { return; }

            // Matches good, attribute and group exactly in the cache; a miss means the price is
            // new.
            Price_v3 updatePrice = TeltaRexData.Prices.FirstOrDefault(p => p.GoodID == goodId && p.AttributeID == attributeId && p.PriceGroupID == priceGroupId);

            if (updatePrice == null)
            {
                updatePrice = new Price_v3
                {
                    Price = price,
                    PriceGroupID = priceGroupId,
                    GoodID = goodId,
                    AttributeID = attributeId,
                    Name = name
                };

                // Nothing is cached when the database write fails.
                if (!updatePrice.InsertUpdateBase())
                {
                    return;
                }

                // PriceIndex is keyed on good and group only, so only a price with no
                // attribute goes into it.
                if (attributeId == 0 && TeltaRexData.PriceIndex.ContainsKey((goodId, priceGroupId)))
                {
                    TeltaRexData.PriceIndex[(goodId, priceGroupId)] = price;
                }
                else if (attributeId == 0)
                {
                    TeltaRexData.PriceIndex.Add((goodId, priceGroupId), price);
                }

                // Added to Prices with ID 0, since the database ID is not read back.
                TeltaRexData.Prices.Add(updatePrice);

                return;
            }

            if (saveChangePriceInBase == 1 && updatePrice.Price != decimal.Zero) { return; }

            // The cached object takes the new price before the write, so it holds that price
            // whatever the write's outcome, while PriceIndex changes only on success.
            updatePrice.Price = price;

            if (!updatePrice.InsertUpdateBase())
            {
                return;
            }

            // Same PriceIndex rule as for a new price: only attribute 0 is indexed.
            if (attributeId == 0 && TeltaRexData.PriceIndex.ContainsKey((goodId, priceGroupId)))
            {
                TeltaRexData.PriceIndex[(goodId, priceGroupId)] = price;
            }
            else if (attributeId == 0)
            {
                TeltaRexData.PriceIndex.Add((goodId, priceGroupId), price);
            }
        }

        /// <summary>
        /// Метод рекурсивного изменения цен для рецептуры и вложенных рецептур, если имеются
        /// </summary>
        /// <param name="op"></param>
        public static void ChangePriceRecipe(Operation op, List<GoodStore> allStore)
        {
            // ToList takes the matches before the loop. Every recipe row that uses the operation's
            // good as a component gets the same averaged price, and then its recipe is
            // recalculated.
            foreach (Recipe recipe in TeltaRexData.Recipes.Where(r => r.ComponentID == op.Good.ID).ToList())
            {
                decimal price = CalcPriceIn(op, allStore);
                recipe.PriceIn = price;

                ChangePriceNestedRecipes(recipe.ID);
            }
        }

        private static void ChangePriceNestedRecipes(int recipeId)
        {
            // ID 0 ends the recursion.
            if (recipeId == 0) { return; }

            // Recipe rows that use this recipe as a component. The walk climbs from a component to
            // the recipes containing it until it reaches a recipe that is used nowhere.
            List<Recipe> recipes = TeltaRexData.Recipes.Where(r => r.ComponentID == recipeId).ToList();

            if (recipes == null || recipes.Count == 0)
            {
                // At the top of the chain, the recipe's price is the sum of PriceIn × Quantity
                // over its rows. For example, 2 at 3.00 plus 1 at 4.00 gives 10.00, which is
                // written to group 1 with mode -1 so it always overwrites.
                decimal price = TeltaRexData.Recipes.Where(r => r.ID == recipeId).ToList().Sum(s => s.PriceIn * s.Quantity);
                ChangePrice(recipeId, price, 1, -1 , "", 0);
                return;
            }

            foreach (Recipe recipe in recipes)
            {
                // Rows whose ID equals recipe.ComponentID are the rows of this same recipe, so
                // each pass computes the same total. That total is saved as the recipe's price and
                // copied into the parent row before climbing further.
                decimal price = TeltaRexData.Recipes.Where(r => r.ID == recipe.ComponentID).ToList().Sum(s => s.PriceIn * s.Quantity);
                ChangePrice(recipeId, price, 1, -1 , "", 0);
                recipe.PriceIn = price;
                ChangePriceNestedRecipes(recipe.ID);
            }
        }

        private bool GetAllBase()
        {
            try
            {
                using (var conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();

                    // Выбирает одно (последнее) значение цены для товаров и ценовых групп.
                    // Это оптимальнее вывода всех цен: тем более что сейчас принцип работы таков, что
                    // новая цена меняет все старые для данного товара.
                    var command = new SqlCommand(@"WITH RankedGoodsPrices AS (
                                                 SELECT 
                                                    GP.[ID], 
                                                    GP.[GoodID], 
                                                    GP.[AttributeID], 
                                                    GP.[Price], 
                                                    GP.[PriceGroupID], 
                                                    PG.[Name], 
                                                    ROW_NUMBER() OVER (PARTITION BY GP.[GoodID], GP.[PriceGroupID], GP.[AttributeID] ORDER BY GP.[ID] DESC) AS RowNum
                                                FROM [GoodsPrices] GP
                                                INNER JOIN [PricesGroups] PG ON GP.[PriceGroupID] = PG.[ID]
                                                )
                                                SELECT [ID], [GoodID], [AttributeID], [Price], [PriceGroupID], [Name]
                                                FROM RankedGoodsPrices
                                                WHERE RowNum = 1
                                                ORDER BY [GoodID], [PriceGroupID]", conn)
                    { CommandTimeout = 0 };

                    // For each good, group and attribute, the query keeps only the row with the
                    // highest ID; the inner join drops prices whose group is absent from
                    // PricesGroups.
                    SqlDataReader reader = command.ExecuteReader();

                    // An empty result returns false and leaves both caches untouched.
                    if (!reader.HasRows) { return false; }

                    int idIndex = reader.GetOrdinal("ID");
                    int goodIdIndex = reader.GetOrdinal("GoodID");
                    int attributeIdIndex = reader.GetOrdinal("AttributeID");
                    int priceIndex = reader.GetOrdinal("Price");
                    int priceGroupIdIndex = reader.GetOrdinal("PriceGroupID");
                    int nameIndex = reader.GetOrdinal("Name");

                    TeltaRexData.Prices.Clear();
                    TeltaRexData.PriceIndex.Clear();

                    while (reader.Read())
                    {
                        // Price is read with GetDouble, so the column must be a float type; any
                        // other type throws and the load returns false.
                        TeltaRexData.Prices.Add(new Price_v3
                        {
                            ID = reader.GetInt32(idIndex),
                            GoodID = reader.GetInt32(goodIdIndex),
                            AttributeID = reader.GetInt32(attributeIdIndex),
                            Price = Convert.ToDecimal(reader.GetDouble(priceIndex)),
                            PriceGroupID = reader.GetInt32(priceGroupIdIndex),
                            Name = reader.GetString(nameIndex)
                        });

                        // Only attribute 0 rows go into PriceIndex. The query yields one row per
                        // good, group and attribute, so each (good, group) key is added once.
                        if (reader.GetInt32(attributeIdIndex) == 0)
                        {
                            TeltaRexData.PriceIndex.Add((reader.GetInt32(goodIdIndex), reader.GetInt32(priceGroupIdIndex)),
                                Convert.ToDecimal(reader.GetDouble(priceIndex)));
                        }
                    }

                    return true;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Метод [Price.GetAllBase]", ELogStatus.Information, false, true);
                return false;
            }
        }

        /// <summary>
        /// Builds one entry per active group, ordered by group ID, with price 0 and good 0; a null
        /// Status counts as 1 and so as active. Returns false when no group is active.
        /// </summary>
        private bool GetEmptyPricesBase(List<Price_v3> prices)
        {
            try
            {
                using (var conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    SqlCommand command = new SqlCommand(@"SELECT [ID], [Name], ISNULL([Status], 1) AS [Status] FROM [PricesGroups] WHERE ISNULL([Status], 1) > 0 ORDER BY [ID]", conn);
                    conn.Open();

                    SqlDataReader reader = command.ExecuteReader();

                    if (!reader.HasRows) { return false; }

                    int idIndex = reader.GetOrdinal("ID");
                    int nameIndex = reader.GetOrdinal("Name");

                    while (reader.Read())
                    {
                        prices.Add(new Price_v3
                        {
                            PriceGroupID = reader.GetInt32(idIndex),
                            Name = reader.GetString(nameIndex)
                        });
                    }

                    return true;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [Price_v3.GetEmptyPricesBase]", ELogStatus.Information, false, true);
                return false;
            }
        }

        ///<summary>
        /// Метод обновляет запись в таблице базы данных
        /// <para>При успешном выполнении возвращает True, иначе False</para>
        ///</summary>
        private bool InsertUpdateBase()
        {
            try
            {
                using (var conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();

                    // The UPDATE changes every row for the good, attribute and group, and the
                    // INSERT runs only when no row matched.
                    SqlCommand command = new SqlCommand(
                        @"UPDATE [GoodsPrices] SET [Price] = @Price WHERE [GoodID] = @GoodID AND [AttributeID] = @AttributeID AND [PriceGroupID] = @PriceGroupID"
                        , conn);

                    command.Parameters.AddWithValue("@GoodID", GoodID);
                    command.Parameters.AddWithValue("AttributeID", AttributeID);
                    command.Parameters.AddWithValue("@Price", Price);
                    command.Parameters.AddWithValue("@PriceGroupID", PriceGroupID);

                    int result = command.ExecuteNonQuery();

                    if (result == 0)
                    {
                        command = new SqlCommand(@"INSERT [GoodsPrices]([GoodID], [AttributeID], [Price], [PriceGroupID]) VALUES (@GoodID, @AttributeID, @Price, @PriceGroupID)", conn);
                        command.Parameters.AddWithValue("@GoodID", GoodID);
                        command.Parameters.AddWithValue("AttributeID", AttributeID);
                        command.Parameters.AddWithValue("@Price", Price);
                        command.Parameters.AddWithValue("@PriceGroupID", PriceGroupID);
                        result = command.ExecuteNonQuery();
                    }

                    // True when either statement affected a row.
                    return result > 0;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [InsertUpdateBase]", ELogStatus.Information, false, true);
                return false;
            }
        }
    }
}
