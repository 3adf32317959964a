/*
 * Reads and edits the characteristics of goods stored in GoodsAttributes, where each row is tied
 * to a good by GoodID and carries a value, barcode, expiry date, grouping, purchase price and sale
 * price. Static methods return DataTables: all attributes through a stored procedure for the
 * current price group, one attribute by ID, or all attributes of one good together with the stock
 * Quantity held at a given object. The instance methods Add, Update, UpdatePrice and Remove send
 * the instance's properties. All of them except Add match rows on both ID and GoodID, so both must
 * be set. Every database method catches SqlException, logs it, and returns null, 0 or false.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace LormeVan.BusinesLogic
{
    public class GoodAttribute
    {
        /// <summary>
        /// ID характеристики [PK - Primary Key]
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// Value атрибута
        /// </summary>
        public string Value { get; set; } = String.Empty;
        /// <summary>
        /// Штрих-код
        /// </summary>
        public string Barcode { get; set; } = String.Empty;
        /// <summary>
        /// Срок годности
        /// </summary>
        public DateTime ExpirationDate { get; set; } = DateTime.Now;
        /// <summary>
        /// Фракция
        /// </summary>
        public string Grouping { get; set; } = String.Empty;
        /// <summary>
        /// Цена закупочная
        /// </summary>
        public decimal PriceIn { get; set; }
        /// <summary>
        /// Цена за характеристику
        /// </summary>
        public decimal PriceOut { get; set; }
        /// <summary>
        /// Тип ID
        /// </summary>
        public int TypeID { get; set; }
        /// <summary>
        /// ID товара
        /// </summary>
        public int GoodID { get; set; }

        #region Public
        /// <summary>
        /// Получение всех данных о характеристиках
        /// </summary>
        /// <returns>Таблица характеристики</returns>
        public static DataTable GetAllData()
        {
            return new GoodAttribute().GetAllDataBase();
        }

        /// <summary>
        /// Получение данных о конкретной характеристике
        /// </summary>
        /// <param name="attributeID">ID искомой характеристики</param>
        /// <returns>Таблица с данными об характеристике</returns>
        public static DataTable GetOneAttribute(int attributeID)
        {
            // Only ID is set here, because GetOneAttributeBase filters by ID alone and does not
            // need GoodID.
            GoodAttribute goodAttribute = new GoodAttribute() { ID = attributeID };
            return goodAttribute.GetOneAttributeBase();
        }

        /// <summary>
        /// Получить все характеристики товара по объекту
        /// </summary>
        /// <param name="goodID">ID товара</param>
        /// <param name="objectID">ID объекта</param>
        /// <returns></returns>
        public static DataTable GetData(int goodID, int objectID)
        {
            // GoodID travels on the instance, while objectID is passed as an argument because it
            // is not a property of this class.
            GoodAttribute Atr = new GoodAttribute() { GoodID = goodID };
            return Atr.GetAttributesBase(objectID);
        }
        /// <summary>
        /// Добавление характеристики
        /// </summary>
        /// <returns></returns>
        public bool Add()
        {
            // InsertDataBase returns the new key, or 0 on SqlException. Storing it in ID lets the
            // same instance be updated or removed afterwards.
            ID = InsertDataBase();
            return ID > 0;
        }
        /// <summary>
        /// Обновление характеристики с pricein
        /// </summary>
        /// <returns></returns>
        public bool Update()
        {
            // Returns false both on SqlException and when no row matched ID and GoodID.
            return UpdateDataBase();
        }
        /// <summary>
        /// Обновление цены характеристики с pricein
        /// </summary>
        /// <returns></returns>
        public bool UpdatePrice(bool isPriceOut = true)
        {
            return UpdatePriceBase(isPriceOut);
        }

        private bool UpdatePriceBase(bool isPriceOut)
        {
            try
            {
                // isPriceOut selects the column: true writes PriceOut into [Price], and false
                // writes PriceIn into [PriceIn]. The other price column keeps its stored value.
                // Both price parameters are added below whichever query is chosen.
                string query = isPriceOut ?
                    "UPDATE [GoodsAttributes] SET [Price] = @Price WHERE [ID] = @AttributeID AND [GoodID] = @GoodID" :
                    "UPDATE [GoodsAttributes] SET [PriceIn] = @PriceIn WHERE [ID] = @AttributeID AND [GoodID] = @GoodID";
                using (SqlConnection connectionDBase = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connectionDBase.Open();
                    SqlCommand cmd = new SqlCommand(query, connectionDBase);
                    cmd.Parameters.AddWithValue("@AttributeID", ID);
                    cmd.Parameters.AddWithValue("@GoodID", GoodID);
                    cmd.Parameters.AddWithValue("@PriceIn", PriceIn);
                    cmd.Parameters.AddWithValue("@Price", PriceOut);
                    // If ID and GoodID do not belong to the same row, nothing is updated and the
                    // method returns false.
                    int i = cmd.ExecuteNonQuery();
                    return i > 0;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex);
                return false;
            }
        }

        /// <summary>
        /// Удаление характеристики
        /// </summary>
        /// <returns></returns>
        public bool Remove()
        {
            return RemoveBase();
        }
        #endregion

        #region Private
        private DataTable GetAllDataBase()
        {
            try
            {
                DataTable _DT = new DataTable("Attributes");
                using (SqlConnection connectionDB = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    SqlDataAdapter deviceAdapter = new SqlDataAdapter("sp_GetGoodsAttributes", connectionDB);
                    deviceAdapter.SelectCommand.CommandType = CommandType.StoredProcedure;
                    // The price group is read from the global settings, so the result depends on
                    // CurrentSettings_v2.PriceGroupID at the moment of the call.
                    deviceAdapter.SelectCommand.Parameters.AddWithValue("@PriceGroupID", CurrentSettings_v2.PriceGroupID);
                    // A CommandTimeout of 0 lets the procedure run with no client-side time limit.
                    deviceAdapter.SelectCommand.CommandTimeout = 0;
                    connectionDB.Open();
                    deviceAdapter.Fill(_DT);
                    return _DT;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex);
                return null;
            }
        }

        private DataTable GetOneAttributeBase()
        {
            try
            {
                DataTable _DT = new DataTable("GoodsAttributes");
                using (SqlConnection connectionDB = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    SqlDataAdapter deviceAdapter = new SqlDataAdapter(
                        "SELECT [ID], [GoodID], [Value], [Barcode], ISNULL([PriceIn], 0) AS [PriceIn], [Price], ISNULL([ExpirationDate], GETDATE()) AS [ExpirationDate], ISNULL([Grouping], '') AS [Grouping],[TypeID], 0 AS [Quantity] FROM [GoodsAttributes] WHERE [ID]=@AttributeID", connectionDB);
                    deviceAdapter.SelectCommand.Parameters.AddWithValue("@AttributeID", ID);
                    connectionDB.Open();
                    deviceAdapter.Fill(_DT);
                    return _DT;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, "Метод [GoodAttribute.GetDataBase]");
                return null;
            }
        }
        private DataTable GetAttributesBase(int objectID)
        {
            try
            {
                DataTable _DT = new DataTable("GoodsAttributes");
                using (SqlConnection connectionDB = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    SqlDataAdapter deviceAdapter = new SqlDataAdapter(
                        "SELECT [ID], [GoodID], [Value], [Barcode], ISNULL([PriceIn], 0) AS [PriceIn], [Price], ISNULL([ExpirationDate], GETDATE()) AS [ExpirationDate], ISNULL([Grouping], '') AS [Grouping],[TypeID], ISNULL((SELECT [Quantity] FROM [Store] WHERE [Store].[GoodID] = @GoodID AND [AttributeID] = [GoodsAttributes].ID AND [ObjectID] = @ObjectID), 0) AS [Quantity] FROM [GoodsAttributes] WHERE [GoodID] = @GoodID", connectionDB);
                    deviceAdapter.SelectCommand.Parameters.AddWithValue("@GoodID", GoodID);
                    deviceAdapter.SelectCommand.Parameters.AddWithValue("@ObjectID", objectID);
                    connectionDB.Open();
                    deviceAdapter.Fill(_DT);
                    return _DT;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex);
                return null;
            }
        }
        private int InsertDataBase()
        {
            try
            {
                using (SqlConnection connectionDBase = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connectionDBase.Open();
                    // [Value] is bound through @ValueAttribute, and the PriceOut property goes to
                    // the [Price] column. ExpirationDate is whatever the property holds, which
                    // defaults to the moment the instance was created. SELECT SCOPE_IDENTITY()
                    // returns the key generated by this insert.
                    SqlCommand cmd = new SqlCommand("INSERT INTO [GoodsAttributes] ([GoodID], [Value], [Barcode], [ExpirationDate], [Grouping], [PriceIn], [Price], [TypeID]) VALUES (@GoodID, @ValueAttribute, @Barcode, @ExpirationDate, @Grouping, @PriceIn, @Price, @TypeID) SELECT SCOPE_IDENTITY()", connectionDBase);
                    cmd.Parameters.AddWithValue("@GoodID", GoodID);
                    cmd.Parameters.AddWithValue("@ValueAttribute", Value);
                    cmd.Parameters.AddWithValue("@Barcode", Barcode);
                    cmd.Parameters.AddWithValue("@ExpirationDate", ExpirationDate);
                    cmd.Parameters.AddWithValue("@Grouping", Grouping);
                    cmd.Parameters.AddWithValue("@PriceIn", PriceIn);
                    cmd.Parameters.AddWithValue("@Price", PriceOut);
                    cmd.Parameters.AddWithValue("@TypeID", TypeID);
                    int resID = Convert.ToInt32(cmd.ExecuteScalar());
                    return resID;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex);
                return 0;
            }
        }
        private bool UpdateDataBase()
        {
            try
            {
                using (SqlConnection connectionDBase = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connectionDBase.Open();
                    // Every editable column is overwritten at once, so all properties must hold
                    // current values, not only the changed ones. GoodID appears only in the WHERE
                    // clause, so this statement cannot move an attribute to another good.
                    SqlCommand cmd = new SqlCommand("UPDATE [GoodsAttributes] SET [Value] = @ValueAttribute, [Barcode] = @Barcode, [ExpirationDate] = @ExpirationDate, [Grouping] = @Grouping, [PriceIn] = @PriceIn, [Price] = @Price, [TypeID] = @TypeID WHERE [ID] = @AttributeID AND [GoodID] = @GoodID", connectionDBase);
                    cmd.Parameters.AddWithValue("@AttributeID", ID);
                    cmd.Parameters.AddWithValue("@GoodID", GoodID);
                    cmd.Parameters.AddWithValue("@ValueAttribute", Value);
                    cmd.Parameters.AddWithValue("@Barcode", Barcode);
                    cmd.Parameters.AddWithValue("@ExpirationDate", ExpirationDate);
                    cmd.Parameters.AddWithValue("@Grouping", Grouping);
                    cmd.Parameters.AddWithValue("@PriceIn", PriceIn);
                    cmd.Parameters.AddWithValue("@Price", PriceOut);
                    cmd.Parameters.AddWithValue("@TypeID", TypeID);
                    int i = cmd.ExecuteNonQuery();
                    return i > 0;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, "Метод [GoodAttribute.UpdateDataBase]");
                return false;
            }
        }

        private bool RemoveBase()
        {
            try
            {
                using (SqlConnection connectionDBase = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connectionDBase.Open();
                    SqlCommand cmd = new SqlCommand("DELETE FROM [GoodsAttributes] WHERE [ID] = @RecordID AND [GoodID] = @GoodID", connectionDBase);
                    cmd.Parameters.AddWithValue("@RecordID", ID);
                    cmd.Parameters.AddWithValue("@GoodID", GoodID);
                    int i = cmd.ExecuteNonQuery();
                    // Rows are deleted only when both ID and GoodID match, and the method returns
                    // false when nothing matched.
                    return i > 0;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, "Метод [GoodAttribute.RemoveBase]");
                return false;
            }
        }
        #endregion
    }
}
