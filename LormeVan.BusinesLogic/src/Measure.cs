/*
 * Represents one unit of measure whose field values live in a private struct, so an edit session
 * can save and restore them as a whole. BeginEdit copies the struct into a backup, the property
 * setters change only the current copy, CancelEdit puts the backup back, and EndEdit drops it.
 * Add, Update and Remove each run one SQL statement against the GoodsMeasure table on a new
 * connection and then log the outcome; Add and Remove also change the shared TeltaRexData.Measures
 * cache. GetAll rebuilds that cache from the table rows, and database errors are logged and turned
 * into a false result rather than thrown.
 */
namespace LormeVan.BusinesLogic
{
    #region usings

    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Data.SqlClient;
    using LormeVan.Resources;

    #endregion

    /// <summary>
    /// Единица измерения
    /// </summary>
    public class Measure : ICloneable
    {
        #region Поля

        /// <summary>
        /// Текущие данные
        /// </summary>
        private DictionaryStruct currentData;

        /// <summary>
        /// Резервная копия данных
        /// </summary>
        private DictionaryStruct backupData;

        /// <summary>
        /// Признак редактирования
        /// </summary>
        private bool inTxn;

        #endregion

        #region Construction

        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public Measure()
        {
            // All string fields start as empty strings rather than null, so a new unit can be
            // bound or saved before any value is set; ID 0 marks a unit that is not yet in the
            // database.
            this.currentData = new DictionaryStruct()
            {
                id = 0,
                code = 0,
                codeWorld = string.Empty,
                name = string.Empty,
                shortName = string.Empty,
            };
        }

        /// <summary>
        /// Получить все инстансы единиц измерения из БД
        /// </summary>
        /// <returns>Да - получено, Нет - не получено</returns>
        public static bool GetAll()
        {
            // A throwaway instance is created only to reach the instance method; the rows land in
            // TeltaRexData.Measures, and the returned value only reports success.
            return new Measure().GetAllBase();
        }

        #endregion

        #region Свойства

        /// <summary>
        /// ИД
        /// </summary>
        public int ID
        {
            get
            {
                return this.currentData.id;
            }

            // Setters write straight into currentData while backupData holds a separate struct
            // copy, so every change made during an edit session can be undone by CancelEdit.
            set
            {
                this.currentData.id = value;
            }
        }

        /// <summary>
        /// Код
        /// </summary>
        [Display(Name = "Код")]
        public short Code
        {
            get
            {
                return this.currentData.code;
            }

            set
            {
                this.currentData.code = value;
            }
        }

        /// <summary>
        /// Международный код
        /// </summary>
        [Display(Name = "Международный код")]
        public string CodeWorld
        {
            get
            {
                return this.currentData.codeWorld;
            }

            set
            {
                this.currentData.codeWorld = value;
            }
        }

        /// <summary>
        /// Наименование
        /// </summary>
        [Display(Name = "Наименование")]
        public string Name
        {
            get
            {
                return this.currentData.name;
            }

            set
            {
                this.currentData.name = value;
            }
        }

        /// <summary>
        /// Сокра щённое наименование
        /// </summary>
        [Display(Name = "Сокращённое наименование")]
        public string ShortName
        {
            get
            {
                return this.currentData.shortName;
            }

            set
            {
                this.currentData.shortName = value;
            }
        }

        #endregion

        #region Методы редактирования

        /// <summary>
        /// Начать транзакцию редактирования
        /// Сделать свежую резервную копию данных
        /// Включить флаг состояния в значение "В редактировании"
        /// </summary>
        public void BeginEdit()
        {
            // A second BeginEdit while a session is open is ignored, so the backup keeps the state
            // from the first call and CancelEdit rolls back every change made since then.
            if (!this.inTxn)
            {
                // MemberwiseClone copies the struct field by value, so clone.currentData is an
                // independent copy; the strings inside are shared but immutable, so later setter
                // calls cannot alter the backup.
                Measure clone = (Measure)this.Clone();
                this.backupData = clone.currentData;
                this.inTxn = true;
            }
        }

        /// <summary>
        /// Отменить транзакцию редактирования
        /// Восстановить данные из резервной копии
        /// Выключить флаг состояния в значение "Вне редактирования"
        /// </summary>
        public void CancelEdit()
        {
            // Without an open session this does nothing, so calling it twice or before BeginEdit
            // leaves the data as it is.
            if (this.inTxn)
            {
                // Assigning the struct back restores all five fields at once, ID included.
                this.currentData = this.backupData;
                this.inTxn = false;
            }
        }

        /// <summary>
        /// Завершить транзакцию редактирования
        /// Инициализировать резервную копию данных
        /// Выключить флаг состояния в значение "Вне редактирования"
        /// </summary>
        public void EndEdit()
        {
            if (this.inTxn)
            {
                // Clearing the backup makes the edited values final; a later CancelEdit has
                // nothing to restore because inTxn is false.
                this.backupData = default(DictionaryStruct);
                this.inTxn = false;
            }
        }

        #endregion

        #region Остальные методы

        /// <summary>
        /// Добавление единицы измерения
        /// </summary>
        /// <returns></returns>
        public bool Add()
        {
            // InsertBase fills ID from the new row's identity, so on success the instance added to
            // the cache below already carries its database ID.
            if (!this.InsertBase())
            {
                AppLogs.MessageLog(Lang.СозданиеЕдиницыИзмеренияЗавершилосьНеУспешноВозможнаПроблемаСДоступомКБазеДанных, ELogStatus.Warning, true);
                return false;
            }

            // The cache is updated only after the insert succeeds, so a failed insert leaves
            // TeltaRexData.Measures unchanged and shows a warning instead.
            TeltaRexData.Measures.Add(this);
            ApplicationLog.AddRecord(string.Format(Lang.СозданаЕдиницаИзмерения, this.Name), ELogStatus.Information, "TeltaRex Commerce");

            return true;
        }

        /// <summary>
        /// Обновление данных единицы измерения
        /// </summary>
        /// <returns></returns>
        public bool Update()
        {
            // Only the database row is changed here; cache entries reflect the new values only if
            // this instance is the one stored in TeltaRexData.Measures.
            if (!this.UpdateBase())
            {
                AppLogs.MessageLog(Lang.ОбновлениеДанныхЕдиницыИзмеренияЗавершилосьНеУспешноВозможнаПроблемаСДоступомКБазеДанных, ELogStatus.Warning, true);
                return false;
            }

            ApplicationLog.AddRecord(string.Format(Lang.РедакцияЕдиницыИзмерения, this.Name), ELogStatus.Information, "TeltaRex Commerce");

            return true;
        }

        /// <summary>
        /// Удаление единицы измерения
        /// </summary>
        /// <returns></returns>
        public bool Remove()
        {
            // A false result covers both a database error and a delete that matched no row, for
            // example an unsaved unit with ID 0.
            if (!this.RemoveBase())
            {
                AppLogs.MessageLog(Lang.НеУдалосьУдалитьЕдиницуИзмерения, ELogStatus.Warning, true);
                return false;
            }

            ApplicationLog.AddRecord(string.Format(Lang.ЕдиницаИзмеренияУдалена, this.Name), ELogStatus.Information, "TeltaRex Commerce");

            // The instance is taken out of both the visible list and its OriginalList, the same
            // two lists that GetAllBase clears before reloading.
            TeltaRexData.Measures.Remove(this);
            TeltaRexData.Measures.OriginalList.Remove(this);

            return true;
        }

        /// <summary>
        /// Клонирование единицы измерения
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // Shallow copy: the struct is copied by value, so the clone's fields can be edited
            // without touching this instance, but the clone also receives the current inTxn flag
            // and backupData.
            return (Measure)this.MemberwiseClone();
        }

        #endregion

        #region Функционал работы с БД

        /// <summary>
        /// Добавление единицы измерения
        /// </summary>
        /// <returns></returns>
        private bool InsertBase()
        {
            // SELECT SCOPE_IDENTITY() in the same batch returns the identity created by this
            // INSERT, which ExecuteScalar then reads as the new ID.
            string commandText = "INSERT INTO [GoodsMeasure] ([Code], [CodeWorld], [Name], [ShortName]) VALUES (@Code, @CodeWorld, @Name, @ShortName) SELECT SCOPE_IDENTITY()";

            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();

                    SqlCommand command = new SqlCommand(commandText, connection);

                    command.Parameters.AddWithValue("@Code", this.Code);
                    command.Parameters.AddWithValue("@CodeWorld", this.CodeWorld);
                    command.Parameters.AddWithValue("@Name", this.Name);
                    command.Parameters.AddWithValue("@ShortName", this.ShortName);

                    // The identity comes back as a numeric value, so Convert.ToInt32 is used; an
                    // ID of 0 or less counts as a failed insert.
                    this.ID = Convert.ToInt32(command.ExecuteScalar());
                    return (this.ID > 0);
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [Measure.InsertBase]", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Обновление данных единицы измерения
        /// </summary>
        /// <returns></returns>
        private bool UpdateBase()
        {
            string commandText = "UPDATE [GoodsMeasure] SET [Code] = @Code, [CodeWorld] = @CodeWorld, [Name] = @Name, [ShortName] = @ShortName WHERE [ID] = @ID";

            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();

                    SqlCommand command = new SqlCommand(commandText, connection);

                    command.Parameters.AddWithValue("@ID", this.ID);
                    command.Parameters.AddWithValue("@Code", this.Code);
                    command.Parameters.AddWithValue("@CodeWorld", this.CodeWorld);
                    command.Parameters.AddWithValue("@Name", this.Name);
                    command.Parameters.AddWithValue("@ShortName", this.ShortName);

                    // Success means at least one row with this ID was changed; an ID that is not
                    // in the table gives false without an exception.
                    return command.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [Measure.UpdateBase]", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Удаление единицы измерения
        /// </summary>
        /// <returns></returns>
        private bool RemoveBase()
        {
            string commandText = "DELETE FROM [GoodsMeasure] WHERE [ID] = @ID";

            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();

                    SqlCommand command = new SqlCommand(commandText, connection);

                    command.Parameters.AddWithValue("@ID", this.ID);

                    return command.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [Measure.RemoveBase]", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Получить все инстансы единиц измерения из БД
        /// </summary>
        /// <returns>Да - получено, Нет - не получено</returns>
        private bool GetAllBase()
        {
            const string CommandText = "SELECT [ID], [Code], [CodeWorld], [Name], [ShortName] FROM [GoodsMeasure]";

            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();

                    SqlCommand select = new SqlCommand(CommandText, connection);

                    var reader = select.ExecuteReader();

                    // An empty table returns true and keeps whatever the cache already holds;
                    // existing entries are not cleared in that case.
                    if (!reader.HasRows)
                        return true;

                    // Both lists are cleared before reading, so if a row then fails to read, the
                    // exception is caught and the cache is left holding only the rows read so far.
                    TeltaRexData.Measures.Clear();
                    TeltaRexData.Measures.OriginalList.Clear();
                    while (reader.Read())
                    {
                        // The ordinals are looked up again on every row, although they do not
                        // change within one result set.
                        int indexId = reader.GetOrdinal("ID");
                        int indexCode = reader.GetOrdinal("Code");
                        int indexCodeWorld = reader.GetOrdinal("CodeWorld");
                        int indexName = reader.GetOrdinal("Name");
                        int indexShortName = reader.GetOrdinal("ShortName");

                        // GetInt16 and GetString require Code to be a 16-bit integer column and
                        // the text columns to be non-null; a type mismatch or NULL throws and ends
                        // up in the catch below.
                        Measure measure = new Measure
                        {
                            ID = reader.GetInt32(indexId),
                            Code = reader.GetInt16(indexCode),
                            CodeWorld = reader.GetString(indexCodeWorld),
                            Name = reader.GetString(indexName),
                            ShortName = reader.GetString(indexShortName)
                        };

                        TeltaRexData.Measures.Add(measure);
                    }

                    return true;
                }
            }
            catch (Exception e)
            {
                // Errors are logged at information level and reach the caller only as the false
                // result.
                AppLogs.MessageLog(e, "Method [Measure.GetAllBase]", ELogStatus.Information);
                return false;
            }
        }

        #endregion

        #region Структура данных

        /// <summary>
        /// Данные единицы измерения
        /// </summary>
        private struct DictionaryStruct
        {
            /// <summary>
            /// Storing the values in a struct is what lets BeginEdit and CancelEdit save and
            /// restore all fields with a single assignment.
            /// </summary>
            internal int id;
            internal short code;
            internal string codeWorld;
            internal string name;
            internal string shortName;
        }

        #endregion
    }
}
