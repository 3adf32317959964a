/*
 * Reads and writes minimum quantities of goods per object, stored in the GoodsQuantityControl
 * table. The two static loaders fill a new list through a throwaway instance. They return false
 * only when a database error was logged, so a true result can come with an empty list. One loader
 * lists every object for one good; the other lists every good for one object, together with its
 * current stock, group and measure. AddUpdate writes one good/object pair and picks insert, update
 * or delete from whether a row exists and from the quantity. Objects are resolved from the cached
 * TeltaRexData.Objects list, not from the database.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace LormeVan.BusinesLogic
{
    public class MinQuantity
    {
        public int GoodID { get; set; }

        /// <summary>
        /// Resolved from TeltaRexData.Objects, so it is null when the object is not in that cache;
        /// AddUpdate needs it set.
        /// </summary>
        public Object_v3 Object { get; set; }

        public decimal Quantity { get; set; }

        /// <summary>
        /// Stock currently held at the object; only GetAllMinQuantities fills it.
        /// </summary>
        public decimal CurrentQuantity { get; set; }

        /// <summary>
        /// Code, DisplayName, MeasureMain and GroupName are filled only by GetAllMinQuantities;
        /// GetMinQuantities leaves them null.
        /// </summary>
        public string Code { get; set; }

        public string DisplayName { get; set; }

        public string MeasureMain { get; set; }

        public string GroupName { get; set; }



        /// <summary>
        /// Saves Quantity for GoodID at Object and returns false only when an error was logged.
        /// </summary>
        public bool AddUpdate()
        {
            return InsertUpdateBase();
        }

        public static bool GetMinQuantities(out List<MinQuantity> quantities, int goodID)
        {
            // The out list exists even when the load fails, so callers can iterate it either way.
            quantities = new List<MinQuantity>();
            return new MinQuantity().GetMinQuantitiesBase(quantities, goodID);
        }

        public static bool GetAllMinQuantities(out List<MinQuantity> quantities, int objectID)
        {
            quantities = new List<MinQuantity>();
            return new MinQuantity().GetAllMinQuantitiesBase(quantities, objectID);
        }

        /// <summary>
        /// Yields one entry per row of Objects for the given good.
        /// </summary>
        private bool GetMinQuantitiesBase(List<MinQuantity> quantities, int goodID)
        {
            try
            {
                using (var conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();

                    // The query starts from Objects so that every object yields a row. The good
                    // filter sits in the join condition rather than in WHERE, so objects with no
                    // control row for this good still appear, with Quantity 0.
                    var command = new SqlCommand(
                        @"SELECT ISNULL(GQC.[GoodID], 0) AS [GoodID], ISNULL(Ob.[ID], 0) AS [ObjectID], ISNULL(GQC.[Quantity], 0) AS [Quantity] FROM [Objects] Ob LEFT JOIN [GoodsQuantityControl] GQC ON GQC.[ObjectID] = Ob.[ID] AND ISNULL(GQC.[GoodID], 0) = @GoodID",
                        conn);

                    command.Parameters.AddWithValue("@GoodID", goodID);
                    // Zero means the command has no time limit.
                    command.CommandTimeout = 0;
                    
                    SqlDataReader reader = command.ExecuteReader();

                    // No rows counts as success and leaves the list empty.
                    if (!reader.HasRows) { return true; }

                    while (reader.Read())
                    {
                        // GoodID is taken from the argument, not the column, because the column
                        // reads 0 for objects with no control row.
                        MinQuantity minQuantity = new MinQuantity
                        {
                            GoodID = goodID,
                            Object = TeltaRexData.Objects.FirstOrDefault(o => o.ID == Convert.ToInt32(reader["ObjectID"])),
                            Quantity = Convert.ToDecimal(reader["Quantity"])
                        };
                        quantities.Add(minQuantity);
                    }

                    return true;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [MinQuantity.GetMinQuantitiesBase]", ELogStatus.Information, false, true);
                return false;
            }
        }

        /// <summary>
        /// Yields one entry per good for the given object, with its minimum and its current stock.
        /// </summary>
        private bool GetAllMinQuantitiesBase(List<MinQuantity> quantities, int objectID)
        {
            try
            {
                using (var conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();

                    // Builds a bracketed column name from the object ID, e.g. [5], only when that
                    // ID exists in Objects, then runs dynamic SQL. Each good gets its summed
                    // minimum quantity for that object from a pivot of GoodsQuantityControl (0 if
                    // none), its stock from store at that object (0 if none) and its group name.
                    var command = new SqlCommand(
                        @" DECLARE @SelectProp NVARCHAR(MAX);  DECLARE @Query NVARCHAR(MAX); DECLARE @ObjectID nvarchar(20); set @ObjectID = @ParamObjectID SELECT @SelectProp = ISNULL(@SelectProp + ', ', '') + QUOTENAME(cast(ID as nvarchar(20))) FROM Objects Ob Where ID = @ObjectID;   Set @Query = 'select g.ID as ID, gg.Name as [Group], g.Code as Code, DisplayName, g.MeasureMain as MeasureMain, isnull(pp.' + @SelectProp + ', 0) as MinQuantity, isnull(s.quantity, 0) as [Quantity] from goods g left join (SELECT GoodID as [GoodID], ' + @SelectProp + 'FROM Goodsquantitycontrol PIVOT (sum(quantity) FOR ObjectID IN(' + @SelectProp + ') ) pvt) pp on g.id = goodid left join store s on s.goodid = g.id and s.objectid = '+@ObjectID+' left join GoodsGroups gg on gg.ID = g.GroupID' exec(@Query)"
                        , conn);

                    command.Parameters.AddWithValue("@ParamObjectID", objectID);
                    command.CommandTimeout = 0;

                    SqlDataReader reader = command.ExecuteReader();

                    if (!reader.HasRows) { return true; }

                    // Looked up once, since every row belongs to the same object.
                    Object_v3 currObject = TeltaRexData.Objects.FirstOrDefault(o => o.ID == objectID);

                    while (reader.Read())
                    {
                        MinQuantity minQuantity = new MinQuantity
                        {
                            Object = currObject,
                            Quantity = Convert.ToDecimal(reader["MinQuantity"]),
                            Code = reader["Code"].ToString(),
                            DisplayName = reader["DisplayName"].ToString(),
                            GoodID = Convert.ToInt32(reader["ID"]),
                            CurrentQuantity = Convert.ToDecimal(reader["Quantity"]),
                            MeasureMain = reader["MeasureMain"].ToString(),
                            GroupName = reader["Group"].ToString()
                        };
                        quantities.Add(minQuantity);
                    }

                    return true;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [MinQuantity.GetAllMinQuantitiesBase]", ELogStatus.Information, false, true);
                return false;
            }
        }

        private bool InsertUpdateBase()
        {
            try
            {
                using (var conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();

                    // The existence check decides between insert, update and delete. Object.ID
                    // throws on a null Object, which is caught, logged and returned as false.
                    var command = new SqlCommand(
                        @"SELECT [GoodID] FROM [GoodsQuantityControl] WHERE [GoodID] = @GoodID AND [ObjectID] = @ObjectID",
                        conn);
                    command.Parameters.AddWithValue("@GoodID", GoodID);
                    command.Parameters.AddWithValue("@ObjectID", Object.ID);

                    if (command.ExecuteScalar() == null)
                    {
                        // если не существует записи, то проверяем количество. если 0 - отменяем добавление
                        if (Quantity == decimal.Zero)
                        {
                            return true;
                        }

                        command = new SqlCommand(
                            @"INSERT INTO [GoodsQuantityControl] ([GoodID], [ObjectID], [Quantity]) VALUES (@GoodID, @ObjectID, @Quantity)",
                            conn);
                    }
                    else
                    {
                        // если существует, то проверяем количество. если 0 - удаляем
                        if (Quantity > decimal.Zero)
                        {
                            command = new SqlCommand(
                                @"UPDATE [GoodsQuantityControl] SET [Quantity] = @Quantity WHERE [GoodID] = @GoodID AND [ObjectID] = @ObjectID",
                                conn);
                        }
                        else
                        {
                            command = new SqlCommand(
                                @"DELETE FROM [GoodsQuantityControl] WHERE [GoodID] = @GoodID AND [ObjectID] = @ObjectID",
                                conn);
                        }
                    }

                    // Each branch creates a new command, so parameters are bound here after the
                    // choice; @Quantity is bound even where the statement does not use it.
                    command.Parameters.AddWithValue("@GoodID", GoodID);
                    command.Parameters.AddWithValue("@ObjectID", Object.ID);
                    command.Parameters.AddWithValue("@Quantity", Quantity);

                    command.ExecuteNonQuery();

                    // Returns true even when the statement affected no rows.
                    return true;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [MinQuantity.InsertUpdateBase]", ELogStatus.Information, false, true);
                return false;
            }
        }
    }
}
