/*
 * Loads the ID and Name rows of the [PricesGroups] database table and writes changes back to it,
 * with all state held in static members. FillPricesGroups puts the rows into the shared
 * CurrentSettings_v2.dsGlobalData, where GetPriceGroupName later looks up names. The
 * GetPricesGroups getter instead queries the database on every read and returns a new table.
 * Assigning a table to that property runs its setter, which walks the rows by RowState and calls
 * the add, update or remove method for each added, modified or deleted row. Insert errors are
 * logged and swallowed, while update and delete errors are logged and rethrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Класс предназначен для работы с ценовыми группами
    /// </summary>
    public static class PricesGroups
    {
        #region <Атрибуты класса>
        /// <summary>
        /// Holds the last table assigned through the GetPricesGroups setter; the getter never reads
        /// it.
        /// </summary>
        private static DataTable getPricesGroups;
        #endregion

        #region <Свойства класса>
        #region <Name>
        /// <summary>
        /// Получить имя ценовой группы
        /// </summary>
        /// <param name="priceGroupID">Ид ценовой группы</param>
        /// <param name="dsGlobalData">Ссылка на глобальный dataset</param>
        /// <returns>Имя ценовой группы</returns>
        public static String GetPriceGroupName(int priceGroupID, DataSet dsGlobalData)
        {
            //Обработка пустого ид группы
            priceGroupID = priceGroupID == 0 ? 2 : priceGroupID;

            // Precondition: dsGlobalData already holds a PricesGroups table, as FillPricesGroups
            // creates, and that table contains the ID. With no match, rows is empty and rows[0]
            // throws IndexOutOfRangeException. A priceGroupID of 0 is looked up as ID 2, so the
            // filter becomes "ID = 2".
            DataRow[] rows = dsGlobalData.Tables["PricesGroups"].Select(String.Format("ID = {0}", priceGroupID));
            return rows[0]["Name"].ToString();
        }
        /// <summary>
        /// Загрузить ценовые группы в глобальны датасет
        /// </summary>
        public static bool FillPricesGroups()
        {
            // Clearing keeps the same DataTable instance and its columns, so references to it held
            // elsewhere see the reloaded rows. On the first call the table is created empty and
            // Fill adds the columns.
            if (CurrentSettings_v2.dsGlobalData.Tables.Contains("PricesGroups"))
                CurrentSettings_v2.dsGlobalData.Tables["PricesGroups"].Clear();
            else
                CurrentSettings_v2.dsGlobalData.Tables.Add("PricesGroups");

            //Заполняем ценовые группы.
            using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
            {
                SqlDataAdapter da = new SqlDataAdapter("SELECT [ID], [Name] FROM [PricesGroups]", conn);
                conn.Open();
                // There is no catch here: a SqlException from Open or Fill reaches the caller, so
                // true is returned only after the rows are loaded.
                da.Fill(CurrentSettings_v2.dsGlobalData.Tables["PricesGroups"]);
            } 
            return true;
        }
        #endregion

        #region <GetPricesGroups>
        /// <summary>
        /// Получить таблицу PricestGroups
        /// </summary>
        public static DataTable GetPricesGroups
        {
            get 
            {
                try
                {
                    // Every read runs the query again and returns a new table; null is returned
                    // after a logged SqlException.
                    DataTable pricesGroups = new DataTable("PricesGroups");
                    using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                    {
                        SqlDataAdapter da = new SqlDataAdapter("SELECT [ID], [Name] FROM [PricesGroups]", conn);
                        conn.Open();
                        da.Fill(pricesGroups);
                        return pricesGroups;
                    }
                }
                catch (SqlException SQLex)
                {
                    AppLogs.MessageLog(SQLex);
                    return null;
                }
            }
            set 
            {
                getPricesGroups = value;

                // Rows are handled in collection order. A failed insert is only logged, but an
                // update or delete that fails rethrows. That stops the loop and leaves the rows
                // before it already written to the database.
                foreach (DataRow row in getPricesGroups.Rows)
                {
                    if (row.RowState == DataRowState.Added)
                    {
                        //AcceptChanges обязательно вызываем после анализа всех строк DataRowState
                        AddPriceGroup(row["Name"].ToString());
                    }
                    else if (row.RowState == DataRowState.Modified)
                    {
                        UpdatePriceGroup(row["Name"].ToString(), Convert.ToInt32(row["ID"]));
                    }
                    else if (row.RowState == DataRowState.Deleted)
                    {
                        // Current values of a deleted row cannot be read, so the ID comes from the
                        // Original version.
                        RemovePriceGroup(Convert.ToInt32(row["ID", DataRowVersion.Original]));
                    }
                }
            }
        }
        #endregion

        #endregion

        #region <Методы класса>
        #region <AddPriceGroup>
        /// <summary>
        /// Добавить ценовую группу в БД
        /// </summary>
        /// <param name="Name">Наименование группы</param>
        /// <returns>ID добавленной группы</returns>
        private static int AddPriceGroup(string Name)
        {
            int PGID = 0;
            try
            {

                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();
                    // The batch ends with SELECT SCOPE_IDENTITY(), so ExecuteScalar returns the
                    // identity of the row just inserted.
                    SqlCommand cmd = new SqlCommand("INSERT INTO [PricesGroups] (Name) VALUES (@Name) SELECT SCOPE_IDENTITY()", conn);
                    cmd.Parameters.AddWithValue("@Name", Name);
                    PGID = Convert.ToInt32(cmd.ExecuteScalar());
                }
                return PGID;
            }
            catch (SqlException SQLex)
            {
                AppLogs.MessageLog(SQLex);
                // PGID is still 0 here when the insert did not complete, so 0 signals failure to
                // the caller.
                return PGID;
            }
        } 
        #endregion

        #region <UpdatePriceGroup
        /// <summary>
        /// Обновить ценовую группу в БД
        /// </summary>
        /// <param name="Name">Наименование группы</param>
        /// <returns>Количество обновленных строк</returns>
        private static int UpdatePriceGroup(string Name, int ID)
        {
            int PGID = 0;
            try
            {

                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();
                    SqlCommand cmd = new SqlCommand("UPDATE [PricesGroups] SET Name=@Name WHERE ID=@ID", conn);
                    cmd.Parameters.AddWithValue("@Name", Name);
                    cmd.Parameters.AddWithValue("@ID", ID);
                    PGID = cmd.ExecuteNonQuery();
                }
                // Returns the number of affected rows; zero means no row has that ID. A SQL error
                // is logged and rethrown.
                return PGID;
            }
            catch (SqlException SQLex)
            {
                AppLogs.MessageLog(SQLex);
                // A throw without an operand keeps the original stack trace after logging.
                throw;
            }
        }
        #endregion

        #region <RemovePriceGroup>
        /// <summary>
        /// Удалить ценовую группу из БД
        /// </summary>
        private static int RemovePriceGroup(int ID)
        {
            int PGID = 0;
            try
            {
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();
                    SqlCommand cmd = new SqlCommand("DELETE FROM [PricesGroups] WHERE ID=@ID", conn);
                    cmd.Parameters.AddWithValue("@ID", ID);
                    PGID = cmd.ExecuteNonQuery();
                }
                // Number of deleted rows, 0 when no group has this ID.
                return PGID;
            }
            catch (SqlException SQLex)
            {
                AppLogs.MessageLog(SQLex);
                throw;
            }
        } 
        #endregion
        #endregion
    }

    



}
