/*
 * Loads, creates, changes and deletes records of the [Tables] database table, and keeps an
 * optional grid binding in step with each change. Static loaders either fill a table of the same
 * name in a given DataSet, or build a List<Table> of records with Status 1 in the configured
 * groups. In that list a record is flagged as in use when orders for an object with a status other
 * than 0 or 5 point at it. Instance methods act on the object's own property values: the public
 * ones call a private SQL method and, when bsDictionary is set, copy the result into the current
 * or a newly added grid row. Code and status helpers are inherited overloads that receive the
 * table name.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace LormeVan.BusinesLogic
{
    public partial class Table : Dictionarу
    {
        #region <Атрибыты класа>
        /// <summary>
        /// Used both as the database table name for the inherited helpers and as the name of the
        /// DataTable that GetTablesBase fills in a DataSet.
        /// </summary>
        private const string TableName = "Tables";

        /// <summary>
        /// Свойство определяет используется ли стол в заказах
        /// </summary>
        public bool IsUsed { get; set; }

        /// <summary>
        /// Переопределяем стандартный ToString
        /// </summary>
        public override string ToString()
        {
            // List controls that show items through ToString, such as a combo box bound to a
            // List<Table>, therefore display DisplayName.
            return DisplayName;
        }

        /// <summary>
        /// Свойство определяет расположение стола для формирования входящего заказа
        /// </summary>
        public string Location { get; set; } = string.Empty;

        /// <summary>
        /// Примечание к столу
        /// </summary>
        public string Note { get; set; } = string.Empty;

        /// <summary>
        /// Ссылка на декстоп кэш
        /// </summary>
        public DataTable CacheData;

        /// <summary>
        /// Ссылка на байндинг обьект окна вывода
        /// </summary>
        public BindingSource bsDictionary;
        #endregion

        #region <Методы класса>
        /// <summary>
        /// Получить максимальный код записи
        /// </summary>
        /// <returns>Код</returns>
        public string GetMaxCode()
        {
            return GetMaxCode(TableName);
        }
        /// <summary>
        /// Получить максимальный код записи при массовом создании с учетом группы
        /// </summary>
        /// <param name="GroupID">Ид группы</param>
        /// <returns>Код</returns>
        public string GetMaxCodeSpecial(int GroupID = 0)
        {
            // GroupID defaults to 0 and is passed through unchanged, together with the table name.
            return GetMaxCodeSpecial(TableName, GroupID);
        }
        /// <summary>
        /// Обновить статус записи
        /// </summary>
        /// <param name="GroupID">Ид группы</param>
        /// <returns>Результат обновления</returns>
        public bool UpdateStatus(int GroupID = 0, bool IsOneRecorde = true)
        {
            // IsOneRecorde is passed on to the inherited overload along with the table name and
            // group.
            return UpdateStatus(TableName, GroupID, IsOneRecorde);
        }

        /// <summary>
        /// Получить таблицы по ид заведнения
        /// </summary>
        /// <param name="ObjectID">Ид заведения</param>
        /// <returns>Массив столов</returns>
        public static List<Table> GetTables(int ObjectID)
        {
            Table Obj = new Table();
            List<Table> Tables;
            // GetTablesBase assigns a new list before it queries. Callers therefore get an empty
            // list, not null, when no record matches or the query fails.
            Obj.GetTablesBase(out Tables, ObjectID);
            return Tables;
        }
        /// <summary>
        /// Получить все таблицы для удобной работы на клиенте
        /// </summary>
        /// <returns>Результат загрузки</returns>
        public static bool GetTables(DataSet dsGlobalData)
        {

            Table Obj = new Table();
            // Returns false only after a logged SqlException; an empty result still returns true.
            return Obj.GetTablesBase(dsGlobalData);
        }
        /// <summary>
        /// Получить список столов из глобального листа с именами столов
        /// </summary>
        /// <param name="bsTables">Байндинг со столами</param>
        /// <returns>Возвращает таблицу по ид</returns>
        public Table GetTable(BindingSource bsTables)
        {
            // Items in the list that are not Table objects are ignored. When no Table there has
            // this ID, the method returns this instance itself.
            Table table = bsTables.List.OfType<Table>().ToList().Find(f => f.ID == this.ID);

            return table == null ? this : table;
        }
        /// <summary>
        /// Получить таблицу из датагрида
        /// </summary>
        public void GetTable(bool IsCopyData = false)
        {
            //Получаем текущую строку
            DataRowView drv = (DataRowView)bsDictionary.Current;

            // bsDictionary.Current must be a DataRowView. The int casts need the ID, GroupID and
            // Status columns typed Int32 and not DBNull, or they throw. With IsCopyData true the
            // object keeps its own ID and Code and takes only the other fields from the row, so
            // its identity is not overwritten.
            ID = IsCopyData == false ? (int)drv["ID"] : ID;
            Code = IsCopyData == false ? drv["Code"].ToString() : Code;
            DisplayName = drv["DisplayName"].ToString();
            PrintName = drv["PrintName"].ToString();
            Location = drv["Location"].ToString();
            Note = drv["Note"].ToString();
            GroupID = (int)drv["GroupID"];
            Status = (int)drv["Status"];
        }
        /// <summary>
        /// Обновление данных в байндинге
        /// </summary>
        /// <param name="CurrentRow">Текущая строка</param>
        private void UpdateDataDictionary(DataRowView CurrentRow)
        {
            // Writes every property into the row. EndEdit then commits the pending edit, which for
            // a row created by AddNew adds it to the underlying list.
            CurrentRow["ID"] = ID;
            CurrentRow["Code"] = Code;
            CurrentRow["DisplayName"] = DisplayName;
            CurrentRow["PrintName"] = PrintName;
            CurrentRow["Location"] = Location;
            CurrentRow["Note"] = Note;
            CurrentRow["GroupID"] = GroupID;
            CurrentRow["Status"] = Status;
            bsDictionary.EndEdit();
        }
        /// <summary>
        /// Добавить Стол
        /// </summary>
        public Table AddTable()
        {
            //Используем только при добавлении в базу записи не из формы ввода.
            Code = String.IsNullOrWhiteSpace(Code) ? GetMaxCode() : Code;

            // On success InsertTableBase stores the new identity in ID, which UpdateDataDictionary
            // later copies into the new grid row.
            bool result = InsertTableBase();

            // On failure nothing is logged and the binding is left untouched.
            if (!result)
                return null;

            //Вносим в лог сообщения
            ApplicationLog.AddRecord("Создан стол [" + DisplayName + "]", ELogStatus.Information, "TeltaRex Commerce");

            //Корректируем байндинг и таблицу деск кэша
            if (result && bsDictionary != null)
            {
                //Добавляем запись в таблицу
                DataRowView drv = (DataRowView)bsDictionary.AddNew();
                UpdateDataDictionary(drv);
            }
            return result ? this : null;
        }
        /// <summary>
        /// Массовое создание столов
        /// </summary>
        /// <param name="CurrentGroupID">Ид группы</param>
        /// <param name="bsDictionary">Байндинг</param>
        /// <returns>Результат создания</returns>
        public static bool FastCreateTables(int CurrentGroupID, BindingSource bsDictionary)
        {
            //Вносим в лог сообщения
            ApplicationLog.AddRecord("Выбрано массовое создание столов.", ELogStatus.Information, "TeltaRex Commerce");

            // GetMaxCodeSpecial returns the starting code as a string; if it is not a whole
            // number, TryParse leaves iCount at 0. For example, "12" gives ten tables with codes
            // 12 to 21 and display and print names carrying the same numbers.
            string Count = new Table().GetMaxCodeSpecial(CurrentGroupID);
            int.TryParse(Count, out int iCount);

            // Exactly ten tables are created per call. The loop returns false at the first failed
            // insert, and the tables added before it stay in the database and in the binding.
            for (int i = 0; i < 10; i++)
            {
                // инициализация с свойствами.
                Table tbl = new Table
                {
                    Code = iCount.ToString(),
                    DisplayName = string.Format("Стол №{0}", iCount),
                    PrintName = string.Format("Стол №{0}", iCount),
                    GroupID = CurrentGroupID,
                    bsDictionary = bsDictionary
                };

                if (tbl.AddTable() == null)
                    return false;

                iCount++;
            }
            return true;
        }
        /// <summary>
        /// Обновить Стол
        /// </summary>
        /// <returns>Возвращает обновленый обьект с учетом анализа всех измененых свойств</returns>
        public Table UpdateTable()
        {
            // UpdateTableBase writes every field by ID. It fails when no record has that ID or SQL
            // throws, and the grid is then left as it was.
            bool result = UpdateTableBase();

            if (!result)
                return null;

            if (result && bsDictionary != null)
            {
                // The values go into whichever row is current in bsDictionary. That row matches
                // this record when it was loaded through GetTable(bool) and the selection has not
                // moved since.
                DataRowView drv = (DataRowView)bsDictionary.Current;
                UpdateDataDictionary(drv);
            }
            return result ? this : null;
        }
        /// <summary>
        /// Удалить Стол
        /// </summary>
        public bool RemoveTable()
        {
            // RemoveTableBase deletes nothing while any order refers to this table and returns
            // false in that case, so the grid row stays.
            bool result = RemoveTableBase();

            //Корректируем байндинг и таблицу деск кэша
            if (result && bsDictionary != null)
                bsDictionary.RemoveCurrent();

            return result;
        }
        /// <summary>
        /// Обновить расположение столов в БД
        /// </summary>
        public bool UpdateLocation(string Location, int GroupID = 0)
        {
            // A GroupID of 0 or less changes the Location of every table, not just one group.
            return UpdateLocationBase(Location, GroupID);
        }
        /// <summary>
        /// Получить список по расположению столов
        /// </summary>
        public static List<string> GetTableLocations()
        {
            Table Obj = new Table();
            List<string> Locations;
            // Returns null when the table is empty. A SqlException is not caught here or in
            // GetTableLocationsBase and reaches the caller.
            if (!Obj.GetTableLocationsBase(out Locations))
                return null;

            return Locations;
        }
        #endregion

        #region <SQL>
        #region <Методы работы с БД>
        /// <summary>
        /// Получить список по расположению столов
        /// </summary>
        private bool GetTableLocationsBase(out List<string> Locations)
        {
            Locations = new List<string>();
            using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
            {
                conn.Open();

                // DISTINCT yields each location once. GetString below throws on a NULL Location,
                // so the column must hold strings, possibly empty ones.
                SqlCommand cmd = new SqlCommand("SELECT DISTINCT [Location] FROM [Tables]", conn);

                SqlDataReader reader = cmd.ExecuteReader();

                if (!reader.HasRows)
                    return false;

                int iLocation = reader.GetOrdinal("Location");

                //Присваиваем значения с базы в список
                while (reader.Read())
                {
                    Locations.Add(reader.GetString(iLocation));
                }
                return true;
            }
        }
        /// <summary>
        /// Получить список столов
        /// </summary>
        private bool GetTablesBase(DataSet dsGlobalData)
        {
            try
            {
                // Clear keeps the existing DataTable and its columns; a newly added table gets its
                // columns from Fill.
                if (dsGlobalData.Tables.Contains(TableName))
                    dsGlobalData.Tables[TableName].Clear();
                else
                    dsGlobalData.Tables.Add(TableName);

                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    SqlDataAdapter da = new SqlDataAdapter("SELECT [ID], [Code], [DisplayName], [PrintName], [Location], [Note], [GroupID], [Status] " +
                                                            "FROM [Tables]", conn);
                    conn.Open();
                    da.Fill(dsGlobalData.Tables[TableName]);
                    return true;
                }
            }
            catch (SqlException SQLex)
            {
                AppLogs.MessageLog(SQLex);
                return false;
            }
        }
        /// <summary>
        /// Получить список столов
        /// </summary>
        private bool GetTablesBase(out List<Table> Tables, int ObjectID)
        {
            Tables = new List<Table>();
            try
            {
                // The TablesGroups setting is a comma-separated list of group IDs; empty entries
                // are dropped and each value is trimmed when bound. For example "3, 7" gives "AND
                // T.[GroupID] IN (@GroupID0, @GroupID1)" with the parameters "3" and "7".
                string[] tablesGroups =
                    string.IsNullOrWhiteSpace(CurrentSettings_v2.TablesGroups) ?
                    new string[0] : CurrentSettings_v2.TablesGroups.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                // An empty or missing setting adds no filter, so tables of every group are listed.
                string strTablesGroups = 
                    tablesGroups.Length == 0 ? 
                    string.Empty : "AND T.[GroupID] IN (" + string.Join(", ", tablesGroups.Select((g, i) => "@GroupID" + i)) + ") ";

                // A table is marked IsUsed when any order for this object has a non-zero TableID
                // and a status outside 0 and 5. Several such orders still give one table row, and only
                // tables with Status 1 are listed.
                string SQL =
                    "SELECT [ID], [Code], [DisplayName], [PrintName], [Location], [Note], [GroupID], [Status], " +
                    "(CASE WHEN Ord.[TableID] IS NULL THEN 0 ELSE 1 END) [IsUsed] " +
                    "FROM [Tables] T " +
                    "LEFT JOIN(SELECT DISTINCT [TableID] FROM [Orders] " +
                    "WHERE NOT [TableID] = 0 " +
                    "AND [ObjectID] = @ObjectID " +
                    "AND [Status] NOT IN(0, 5)) Ord " +
                    "ON Ord.TableID = T.ID " +
                    "WHERE [Status] = 1 " +
                    strTablesGroups +
                    "ORDER BY [DisplayName]";

                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();

                    SqlCommand cmd = new SqlCommand(SQL, conn);
                    cmd.Parameters.AddWithValue("@ObjectID", ObjectID);
                    // Group values are bound as strings, one parameter for each placeholder built
                    // above, in the same order.
                    for (int i = 0; i < tablesGroups.Length; i++)
                        cmd.Parameters.AddWithValue("@GroupID" + i, tablesGroups[i].Trim());

                    SqlDataReader reader = cmd.ExecuteReader();

                    // No rows gives false, with the empty list already assigned.
                    if (!reader.HasRows)
                        return false;

                    // Ordinals are resolved once before the loop instead of once per row.
                    int iID = reader.GetOrdinal("ID");
                    int iCode = reader.GetOrdinal("Code");
                    int iDisplayName = reader.GetOrdinal("DisplayName");
                    int iPrintName = reader.GetOrdinal("PrintName");
                    int iLocation = reader.GetOrdinal("Location");
                    int iNote = reader.GetOrdinal("Note");
                    int iGroupID = reader.GetOrdinal("GroupID");
                    int iStatus = reader.GetOrdinal("Status");
                    int iIsUsed = reader.GetOrdinal("IsUsed");

                    //Присваиваем значения с базы в лист для столоф на клиенте
                    while (reader.Read())
                    {
                        // GetString throws on DBNull, so Code, DisplayName, PrintName, Location
                        // and Note must be non-null in every listed record. IsUsed arrives as the
                        // 0 or 1 from the CASE expression and becomes false or true.
                        var Tbl = new Table
                        {
                            ID = reader.GetInt32(iID),
                            Code = reader.GetString(iCode),
                            DisplayName = reader.GetString(iDisplayName),
                            PrintName = reader.GetString(iPrintName),
                            Location = reader.GetString(iLocation),
                            Note = reader.GetString(iNote),
                            GroupID = reader.GetInt32(iGroupID),
                            Status = reader.GetInt32(iStatus),
                            IsUsed = Convert.ToBoolean(reader.GetInt32(iIsUsed))
                        };

                        Tables.Add(Tbl);
                    }
                    return true;
                }
            }
            catch (SqlException SQLex)
            {
                AppLogs.MessageLog(SQLex);
                return false;
            }
        }
        /// <summary>
        /// Добавить стол в БД
        /// </summary>
        private bool InsertTableBase()
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();

                    string SQL = "INSERT INTO [Tables] ([Code], [DisplayName], [PrintName], [Location], [Note], [GroupID], [Status]) " +
                                 "VALUES (@Code, @DisplayName, @PrintName, @Location, @Note, @GroupID, @Status) SELECT SCOPE_IDENTITY()";

                    SqlCommand cmd = new SqlCommand(SQL, conn);
                    cmd.Parameters.AddWithValue("@Code", Code);
                    cmd.Parameters.AddWithValue("@DisplayName", DisplayName);
                    cmd.Parameters.AddWithValue("@PrintName", PrintName);
                    cmd.Parameters.AddWithValue("@Location", Location);
                    cmd.Parameters.AddWithValue("@Note", Note);
                    cmd.Parameters.AddWithValue("@GroupID", GroupID);
                    cmd.Parameters.AddWithValue("@Status", Status);
                    // SCOPE_IDENTITY returns the identity created by this insert. It is written
                    // straight into ID, and a positive value counts as success; after a
                    // SqlException, ID keeps its old value.
                    ID = Convert.ToInt32(cmd.ExecuteScalar());
                    return ID > 0;
                }
            }
            catch (SqlException SQLex)
            {
                AppLogs.MessageLog(SQLex);
                return false;
            }
        }
        /// <summary>
        /// Обновить записиь в БД
        /// </summary>
        private bool UpdateTableBase()
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();

                    string SQL =
                        "UPDATE [Tables] " +
                        "SET [Code] = @Code," +
                        "[DisplayName] = @DisplayName," +
                        "[PrintName] = @PrintName," +
                        "[Location] = @Location, " +
                        "[Note] = @Note, " +
                        "[GroupID] = @GroupID, " +
                        "[Status] = @Status " +
                        "WHERE [ID] = @ID";

                    SqlCommand cmd = new SqlCommand(SQL, conn);
                    // SqlClient matches parameters by name, so their order here does not matter.
                    cmd.Parameters.AddWithValue("@ID", ID);
                    cmd.Parameters.AddWithValue("@Code", Code);
                    cmd.Parameters.AddWithValue("@DisplayName", DisplayName);
                    cmd.Parameters.AddWithValue("@PrintName", PrintName);
                    cmd.Parameters.AddWithValue("@Location", Location);
                    cmd.Parameters.AddWithValue("@Note", Note);
                    cmd.Parameters.AddWithValue("@GroupID", GroupID);
                    cmd.Parameters.AddWithValue("@Status", Status);

                    int rows = cmd.ExecuteNonQuery();
                    // No matching ID gives 0 rows and false.
                    return rows > 0;
                }
            }
            catch (SqlException SQLex)
            {

                AppLogs.MessageLog(SQLex);
                return false;
            }
        }

        /// <summary>
        /// Удалить стол из БД
        /// </summary>
        private bool RemoveTableBase()
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();

                    // The NOT IN subquery makes the delete affect no row while any order has this
                    // TableID. Such a table cannot be removed, and the method then returns false.
                    string SQL =
                        "DELETE FROM [Tables] " +
                        "WHERE [ID] = @ID " +
                        "AND [ID] NOT IN(SELECT DISTINCT [TableID] FROM [Orders] WHERE [TableID] = @ID)";

                    SqlCommand cmd = new SqlCommand(SQL, conn);
                    cmd.Parameters.AddWithValue("@ID", ID);
                    int rows = cmd.ExecuteNonQuery();
                    return rows > 0;
                }
            }
            catch (SqlException SQLex)
            {
                AppLogs.MessageLog(SQLex);
                return false;
            }
        }
        /// <summary>
        /// Обновить позицию
        /// </summary>
        private bool UpdateLocationBase(string Location, int GroupID)
        {
            string ConnectionString = CurrentSettings_v2.ConnectionString;
            try
            {
                string SQL = "UPDATE [Tables] SET [Location] = @Location";

                // With GroupID 0 or less, no WHERE clause is added and every table gets the new
                // Location. @GroupID is still bound, but the statement then does not use it.
                if(GroupID > 0)
                    SQL += " WHERE [GroupID] = @GroupID";

                using (SqlConnection conn = new SqlConnection(ConnectionString))
                {
                    conn.Open();

                    SqlCommand cmd = new SqlCommand(SQL, conn);
                    cmd.Parameters.AddWithValue("@Location", Location);
                    cmd.Parameters.AddWithValue("@GroupID", GroupID);
                    int rows = cmd.ExecuteNonQuery();
                    // False when no table matched, for example when the group has no tables.
                    return rows > 0;
                }
            }
            catch (SqlException SQLex)
            {
                AppLogs.MessageLog(SQLex);
                return false;
            }
        }
        #endregion
        #endregion
    }
}
