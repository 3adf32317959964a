/*
 * Links a good to a modifier good with a quantity, stored in the GoodsModifiers table and cached
 * in TeltaRexData.Modifiers. GetAll rebuilds that cache from the whole table. Add, Update and
 * Remove each open their own connection and change the rows picked by GoodID and ModifierID,
 * without touching the cache. DisplayName fetches the modifier good through Good_v3.Get and fills
 * MeasureMain on the way, so read DisplayName before relying on MeasureMain.
 */
using System;
using System.Data.SqlClient;


namespace LormeVan.BusinesLogic
{
    public partial class GoodModifier
    {
        /// <summary>
        /// GoodID and ModifierID together select the rows for Update and Remove. Quantity is the
        /// only column Update changes.
        /// </summary>
        public int GoodID { get; set; }
        public int ModifierID { get; set; }
        public decimal Quantity { get; set; }
        /// <summary>
        /// Looks the modifier good up again on every read. When it is found, MeasureMain is set to
        /// that good's main measure. When it is not found, the result is empty and MeasureMain
        /// keeps its earlier value.
        /// </summary>
        public string DisplayName
        {
            get
            {
                if (!Good_v3.Get(ModifierID, out Good_v3 modifier))
                {
                    return string.Empty;
                }

                MeasureMain = modifier.MeasureMain;
                return modifier.DisplayName;
            }
        }
        /// <summary>
        /// Null until a DisplayName read finds the modifier good.
        /// </summary>
        public string MeasureMain { get; private set; }

        public GoodModifier() { }
        /// <summary>
        /// Used by GetAllBase to build each cached entry from a table row.
        /// </summary>
        public GoodModifier(int goodId, int modifierId, decimal quantity)
        {
            GoodID = goodId;
            ModifierID = modifierId;
            Quantity = quantity;
        }

        #region Static methods
        /// <summary>
        /// Метод для загрузки модификаторов товаров из базы данных
        /// </summary>
        public static bool GetAll()
        {
            // The temporary instance only reaches the private loader. The loaded rows go into
            // TeltaRexData.Modifiers.
            return new GoodModifier().GetAllBase();
        }
        #endregion

        #region Instance methods
        /// <summary>
        /// Метод для добавления модификатора в базу данных
        /// </summary>
        public bool Add()
        {
            // True only when InsertBase wrote a row; exceptions are logged and give false.
            return InsertBase();
        }

        /// <summary>
        /// Метод для обновления модификатора в базе данных
        /// </summary>
        public bool Update()
        {
            // True unless an exception occurs, because UpdateBase ignores the affected-row count.
            // A pair with no row in the table still returns true.
            return UpdateBase();
        }

        /// <summary>
        /// Метод для удаления модификатора из базы данных
        /// </summary>
        public bool Remove()
        {
            // Returns false when no row matches both IDs, as well as on errors.
            // TeltaRexData.Modifiers still holds the entry afterwards.
            return RemoveBase();
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Выполняет загрузку модификаторов товаров с сервера
        /// </summary>
        private bool GetAllBase()
        {
            try
            {
                using (SqlConnection sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    // There is no ORDER BY, so the cache follows whatever order the server
                    // returns.
                    string commandString = "SELECT [GoodID], [ModifierID], [Quantity] FROM [GoodsModifiers]";

                    SqlCommand command = new SqlCommand(commandString, sqlConnection);
                    sqlConnection.Open();
                    SqlDataReader sqlDataReader = command.ExecuteReader();

                    // An empty table clears the cache and returns true.
                    if (!sqlDataReader.HasRows)
                    {
                        TeltaRexData.Modifiers.Clear();
                        return true;
                    }

                    int goodId = sqlDataReader.GetOrdinal("GoodID");
                    int modifierId = sqlDataReader.GetOrdinal("ModifierID");
                    int quantity = sqlDataReader.GetOrdinal("Quantity");

                    // The cache is cleared only after the column ordinals are resolved, so a
                    // missing column leaves the old entries. A failure inside the read loop leaves
                    // a partly filled list.
                    TeltaRexData.Modifiers.Clear();
                    while (sqlDataReader.Read())
                    {
                        // GetInt32 and GetDecimal throw on NULL or on a column of another type.
                        // The exception is caught below and turns the whole load into false.
                        TeltaRexData.Modifiers.Add(new GoodModifier(sqlDataReader.GetInt32(goodId), sqlDataReader.GetInt32(modifierId), sqlDataReader.GetDecimal(quantity)));
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [GoodModifier.GetAllBase]", ELogStatus.Information, showMessage: true);
                return false;
            }
        }

        /// <summary>
        /// Выполняет добавление модификатора в базу данных
        /// </summary>
        private bool InsertBase()
        {
            try
            {
                using (SqlConnection sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();
                    string commandString = "INSERT INTO [GoodsModifiers] ([GoodID], [ModifierID], [Quantity]) VALUES (@GoodID, @ModifierID, @Quantity)";

                    SqlCommand command = new SqlCommand(commandString, sqlConnection);
                    command.Parameters.AddWithValue("@GoodID", GoodID);
                    command.Parameters.AddWithValue("@ModifierID", ModifierID);
                    command.Parameters.AddWithValue("@Quantity", Quantity);

                    // True only when a row was written. Callers must add the object to
                    // TeltaRexData.Modifiers themselves.
                    return command.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [GoodModifier.InsertBase]", ELogStatus.Information, showMessage: true);
                return false;
            }
        }

        /// <summary>
        /// Выполняет обновление модификатора в базе данных
        /// </summary>
        private bool UpdateBase()
        {
            try
            {
                using (SqlConnection sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();
                    string commandString = "UPDATE [GoodsModifiers] SET [Quantity] = @Quantity WHERE [GoodID] = @GoodID AND [ModifierID] = @ModifierID";

                    SqlCommand command = new SqlCommand(commandString, sqlConnection);
                    command.Parameters.AddWithValue("@GoodID", GoodID);
                    command.Parameters.AddWithValue("@ModifierID", ModifierID);
                    command.Parameters.AddWithValue("@Quantity", Quantity);

                    // The affected-row count is discarded here, unlike in InsertBase and
                    // RemoveBase.
                    command.ExecuteNonQuery();

                    return true;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [GoodModifier.UpdateBase]", ELogStatus.Information, showMessage: true);
                return false;
            }
        }

        /// <summary>
        /// Выполняет удаление модификатора из базы данных
        /// </summary>
        private bool RemoveBase()
        {
            try
            {
                using (SqlConnection sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();
                    // Both IDs are required, so only links between this good and this modifier are
                    // deleted, not every link of the modifier.
                    string commandString = "DELETE FROM [GoodsModifiers] WHERE [ModifierID] = @ModifierID AND [GoodID] = @GoodID";

                    SqlCommand command = new SqlCommand(commandString, sqlConnection);
                    command.Parameters.AddWithValue("@ModifierID", ModifierID);
                    command.Parameters.AddWithValue("@GoodID", GoodID);

                    return command.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [GoodModifier.RemoveBase]", ELogStatus.Information, showMessage: true);
                return false;
            }
        }
        #endregion
    }
}
