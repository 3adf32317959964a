/*
 * Represents one row of the Objects table in memory, keeps the shared TeltaRexData.Objects
 * collection in step with the database, and supports editing with rollback. All persisted values
 * live in one private struct. BeginEdit snapshots them by copying the struct, and CancelEdit
 * restores them by assigning it back. GetObjects reloads the whole table into the shared
 * collection. Add, Update and Remove each run their SQL on a fresh SqlConnection and change the
 * collection and the application log only when the statement succeeds. Code and document prefix
 * are derived from GetMaxCode's result, both when an instance is constructed and when Add finds
 * them blank.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;


namespace LormeVan.BusinesLogic
{

    public class Object_v3 : IDictionary_v2, ICloneable, INotifyPropertyChanged, IComparable
    {
        /// <summary>
        /// No setter in this class raises this event; it fires only when RaisePropertyChanged is
        /// called, so bindings will not see plain property assignments.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Used only for the calls into Dictionarу (GetMaxCode, UpdateStatus); the SQL text below
        /// names [Objects] directly, so renaming the table means changing both places.
        /// </summary>
        const string TableName = "Objects";  

        /// <summary>
        /// Holds every persisted column in one value type, so a single assignment copies the whole
        /// record; the edit methods depend on that copy, and Update logs its fields by reflection.
        /// </summary>
        private struct DictionaryStruct
        {
            internal int id;
            internal string code;
            internal string displayName;
            internal string printName;
            internal string addressCode;
            internal string address;
            internal string taxNumber;
            internal string uniqueCode;
            internal string docPrefix;
            internal int organizationId;
            internal int priceGroupId;
            internal string note;
            internal int groupId;
            internal int status;
        }

        private DictionaryStruct currentData;
        /// <summary>
        /// Snapshot taken by BeginEdit and written to the log by Update as the previous state;
        /// EndEdit resets it to default, which means null strings and zero ints.
        /// </summary>
        private DictionaryStruct backupData;
        /// <summary>
        /// True between BeginEdit and EndEdit or CancelEdit; a second BeginEdit while it is true
        /// keeps the first snapshot instead of overwriting it.
        /// </summary>
        private bool inTxn;
        #region  //public variables        
        
        public int ID
        {
            get { return currentData.id; }
            set { currentData.id = value; }
        }
        [Display(Name = "Код")]
        public string Code
        {
            get { return currentData.code; }
            set { currentData.code = value; }
        }
        public int CodeNumber
        {
            // Recomputed from Code through ConvertString.ToInt on every read; nothing is cached.
            get { return ConvertString.ToInt(Code, true); }
        }
        [Display(Name = "Имя")]
        public string DisplayName
        {
            get { return currentData.displayName; }
            // Setting the display name also overwrites the print name, so a custom PrintName must
            // be assigned after DisplayName, as GetObjectsBase does.
            set { currentData.displayName = value; currentData.printName = value; }
        }
        [Display(Name = "Имя для печати")]
        public string PrintName
        {
            get { return currentData.printName; }
            set { currentData.printName = value; }
        }
        public string AddressCode
        {
            get { return currentData.addressCode; }
            set { currentData.addressCode = value; }
        }
        [Display(Name = "Физический адрес")]
        public string Address
        {
            get { return currentData.address; }
            set { currentData.address = value; }
        }
        [Display(Name = "Налоговый номер (КПП)")]
        public string TaxNumber
        {
            get { return currentData.taxNumber; }
            set { currentData.taxNumber = value; }
        }
        [Display(Name = "Уникальный код")]
        public string UniqueCode
        {
            get { return currentData.uniqueCode; }
            set { currentData.uniqueCode = value; }
        }
        [Display(Name = "Префикс документа")]
        public string DocPrefix
        {
            get { return currentData.docPrefix; }
            set { currentData.docPrefix = value; }
        }
        [Display(Name = "Идентификатор организации")]
        public int OrganizationID
        {
            get { return currentData.organizationId; }
            set { currentData.organizationId = value; }
        }
        [Display(Name = "Идентификатор ценовой группы")]
        public int PriceGroupID
        {
            get { return currentData.priceGroupId; }
            set { currentData.priceGroupId = value; }
        }
        [Display(Name = "Примечание")]
        public string Note
        {
            get { return currentData.note; }
            set { currentData.note = value; }
        }
        [Display(Name = "Группа (ID)")]
        public int GroupID
        {
            get { return currentData.groupId; }
            set { currentData.groupId = value; }
        }
        [Display(Name = "Статус")]
        public int Status
        {
            get { return currentData.status; }
            set { currentData.status = value; }
        }
        public bool IsService
        {
            // The row with ID 1 counts as the service object, and Remove refuses to delete it.
            get { return ID == 1; }
        }
        /// <summary>
        /// Kept outside currentData, so the edit methods do not snapshot or restore it, and it is
        /// never written to the database.
        /// </summary>
        public bool IsChecked { get; set; }
        #endregion

        #region // public methods 
        public bool IsUsingPrefix(string docPrefix = "")
        {
            // A null, empty or whitespace argument falls back to this object's own prefix; for
            // example, IsUsingPrefix() checks DocPrefix itself.
            docPrefix = string.IsNullOrWhiteSpace(docPrefix) ? DocPrefix : docPrefix;
            return GetUsingPrefixBase(docPrefix);
        }          
        public int CompareTo(object other)
        {
            if (other == null) 
                return 1;

            // An argument that is not an IDictionary_v2 makes this cast throw
            // InvalidCastException; a null argument counts as smaller, through the return of 1
            // above.
            var otherRef = (IDictionary_v2)other;
            // Ordering is the culture-sensitive comparison of display names; a null DisplayName on
            // this instance would throw here.
            return DisplayName.CompareTo(otherRef.DisplayName);
        }
        /// <summary>
        /// Метод начинает редактирование 
        /// </summary>
        public void BeginEdit()
        {
            if (!inTxn) // в режиме редактирования нельззя вызывать метод выше
            {
                // MemberwiseClone copies the struct by value, and strings are immutable, so the
                // snapshot stays independent of later changes to currentData.
                Object_v3 temp = (Object_v3)this.Clone();  // создаем точную копию.
                backupData = temp.currentData;// делаем копию клона        
                inTxn = true; // инициализируем режим редактирования
            }
        }
        /// <summary>
        /// Метод отменяет редактирование
        /// </summary>
        public void CancelEdit()
        {
            if (inTxn) // если выполняется редактирование
            {
                // One struct assignment restores every persisted field at once; IsChecked is not
                // part of it and keeps its current value.
                currentData = backupData; // делаем копию испрваления
                inTxn = false; // отключаем режим редактирования
            }
        }
        /// <summary>
        /// Метод сохраняет изменения
        /// </summary>
        public void EndEdit()
        {
            // Accepting the edit discards the snapshot by resetting backupData to default. Update
            // logs backupData as the previous values, so it must run before EndEdit for the log to
            // hold the real old values.
            if (inTxn) // если выполняется редактирование
            {
                //сохранить редактируемые значения
                backupData = new DictionaryStruct();
                inTxn = false; // отключаем режим редактирования
            }
        }
        /// <summary>
        /// Конструктор класса
        /// </summary>
        public Object_v3()
        {
            // docPrefix comes from GetPrefix, which calls GetMaxCode. currentData is still default
            // while this initializer runs, so DisplayName is null and the prefix starts with "К".
            // Every new instance makes this call, including each row built in GetObjectsBase.
            currentData = new DictionaryStruct() // помещаем в структуру
            {
                id = 0, code = string.Empty, displayName = string.Empty, printName = string.Empty, addressCode = string.Empty, address = string.Empty, taxNumber = string.Empty, uniqueCode = string.Empty,
                docPrefix = GetPrefix(),
                organizationId = 1, priceGroupId = 2,
                note = string.Empty, groupId = 1, status = 1
            };
        }
       /// <summary>
        /// Приведение каждого объекта класса к строке
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns DisplayName unchanged, so a freshly constructed object converts to an empty
            // string.
            return DisplayName;
        }

        /// <summary>
        /// Метод возвращает максимальный код
        /// </summary>
        /// <returns></returns>
        public string GetMaxCode()
        {
            // Passes this class's table name to Dictionarу.GetMaxCodeBase_v2. The result becomes
            // the Code of a new record in Add when Code is blank, and it also feeds GetPrefix.
            return Dictionarу.GetMaxCodeBase_v2(TableName, 0);
        }

        /// <summary>
        /// Метод ищет справочник по коду
        /// </summary>
        /// <param name="textSearch"></param>
        /// <param name="objectDict"></param>
        public static bool FindMulti(string textSearch, out Object_v3 objectDict)
        {
            objectDict = null;
            // Columns are tried in this fixed priority, and the first hit wins. Only objects with
            // Status > 0 count, and matching is exact and case-sensitive. Example: if "12" equals
            // one object's DisplayName and another object's Code, the Code match is returned.
            var columnNames = new[] { "Code", "UniqueCode", "DisplayName" };
            foreach (var columnName in columnNames)
            {
                switch (columnName)
                {
                    case "Code":
                        objectDict = TeltaRexData.Objects.FirstOrDefault(u => u.Status > 0 && u.Code == textSearch);
                        break;
                    case "UniqueCode":
                        objectDict = TeltaRexData.Objects.FirstOrDefault(u => u.Status > 0 && u.UniqueCode == textSearch);
                        break;
                    case "DisplayName":
                        objectDict = TeltaRexData.Objects.FirstOrDefault(u => u.Status > 0 && u.DisplayName == textSearch);
                        break;
                }
                //если объект найден выходим из цикла.
                if (objectDict != null)
                {
                    return true;
                }
            }

            // No active object matched in any column, so objectDict stays null.
            return false;
        }  
        /// <summary>
        /// Метод копирует объект
        /// </summary>
        public void Copy()
        {
            // Clears the identifying fields in place so that a following Add treats them as blank
            // and regenerates Code and DocPrefix; ID is kept, and Add overwrites it with the new
            // identity.
            Code = string.Empty;
            UniqueCode = string.Empty;
            AddressCode = string.Empty;
            DocPrefix = string.Empty; // docPrefix генерируется по DisplayName и MaxCode

        }
        #endregion

        #region // private methods

        private string GetPrefix()
        {
            string maxCode = GetMaxCode();
            // Worked example: DisplayName "Склад" with maxCode "42" gives "С42"; maxCode "7" is
            // used whole, giving "С7"; "123" is cut to "12". The {1:d2} format has no effect on a
            // string argument, so no zero padding happens.
            var substring = maxCode.Length < 2 ? maxCode : maxCode.Substring(0, 2);
            return string.Format("{0}{1:d2}", string.IsNullOrWhiteSpace(DisplayName) ? "К" : DisplayName.Substring(0, 1), substring);
        }
        #endregion

        #region // public static methods  
        /// <summary>
        /// Метод возвращает список объектов по статическому ссылочному типу
        /// </summary>
        /// <returns></returns>
        public static bool GetObjects()
        {
            // A temporary instance exists only to reach the instance method; its constructor also
            // makes one GetMaxCode call.
            return new Object_v3().GetObjectsBase();
        }
        #endregion

        #region // public interface methods


        public bool Add()
        {
            // A blank Code is replaced before the prefix is derived, and DocPrefix is computed
            // here rather than at construction, so GetPrefix now sees the real DisplayName.
            Code = string.IsNullOrWhiteSpace(Code) ? GetMaxCode() : Code;
            DocPrefix = string.IsNullOrWhiteSpace(DocPrefix) ? GetPrefix() : DocPrefix;
            // The shared collection and the log are touched only after InsertBase has stored the
            // row and set ID.
            if (!InsertBase())
            {
                AppLogs.MessageLog(Resources.Lang.СозданиеОбъектаЗавершилосьНеУспешноВозможнаПроблемаСДоступомКБазеДанных, ELogStatus.Warning, true);
                return false;
            }

            // Added to TeltaRexData.Objects only; OriginalList is not changed here.
            TeltaRexData.Objects.Add(this);
            ApplicationLog.AddRecord(string.Format(Resources.Lang.СозданОбъект, DisplayName), ELogStatus.Information, "TeltaRex Commerce");

            return true;
        }

        /// <summary>
        /// Метод обновляет данные объекта
        /// </summary>
        /// <returns></returns>
        public bool Update()
        {
            // The database is written first. On failure the object keeps its edited values, and
            // only the warning is shown.
            if (!UpdateBase())
            {
                AppLogs.MessageLog(Resources.Lang.ОбновлениеДанныхПоОбъектуЗавершилосьНеУспешноВозможнаПроблемаСДоступомКБазеДанных, ELogStatus.Warning, true);
                return false;
            }
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(Resources.Lang.ДанныеДоРедакции);
            // DictionaryStruct fields are internal, so GetFields needs NonPublic to return them.
            // Each line records one field name with its snapshot value, for example code: "15".
            foreach (FieldInfo field in backupData.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public))
            {
                sb.Append(field.Name);
                sb.Append(": \"");
                sb.Append(field.GetValue(backupData));
                sb.AppendLine("\" ");
            }
            // Two records are written: first the edit notice with the display name, then the dump
            // of the previous field values.
            ApplicationLog.AddRecord(string.Format(Resources.Lang.РедакцияОбъекта, DisplayName), ELogStatus.Information, "TeltaRex Commerce");
            ApplicationLog.AddRecord(sb.ToString(), ELogStatus.Information, "TeltaRex Commerce");
            return true;
        }

        public bool UpdateStatus()
        {
            // Writes only the status, through Dictionarу.UpdateStatusBase_v2; the other fields and
            // the edit log are not involved.
            return Dictionarу.UpdateStatusBase_v2(TableName, ID, Status, 0, true);
        }
        /// <summary>
        /// Метод удаляет объект
        /// </summary>
        /// <returns></returns>
        public bool Remove()
        {
            // The service check runs before any database call, so deleting ID 1 never reaches SQL.
            if (IsService)
            {
                AppLogs.MessageLog(Resources.Lang.НельзяУдалитьСлужебныйОбъект, ELogStatus.Information, true);
                return false;
            }

            // RemoveBase returns false both when the row is referenced and when the query fails;
            // either way the user sees the "bound to a user or has operations" message.
            if (!RemoveBase())
            {
                AppLogs.MessageLog(Resources.Lang.НельзяУдалитьОбъектТакКакОнПривязанКПользователюИлиПоНемуЕстьОперации, ELogStatus.Warning, true);
                return false;
            }

            // Removed from both Objects and its OriginalList, the same two lists GetObjectsBase
            // clears.
            TeltaRexData.Objects.Remove(this);
            TeltaRexData.Objects.OriginalList.Remove(this);

            ApplicationLog.AddRecord(string.Format(Resources.Lang.ОбъектУдален, DisplayName), ELogStatus.Information, "TeltaRex Commerce");
            return true;
        }

        /// <summary>
        /// Метод клонирует объект
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // Shallow copy: both struct fields are copied by value, while the clone shares the
            // PropertyChanged subscribers.
            return MemberwiseClone();
        }


        /// <summary>
        /// Метод вызывает событие изменения
        /// </summary>
        /// <param name="propertyName"></param>
        protected void RaisePropertyChanged(string propertyName)
        {
            // The null-conditional call reads the handler once, so an unsubscribe between the
            // check and the call cannot cause a NullReferenceException.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }


        #endregion

        #region // SQL methods

        private bool GetObjectsBase()
        {
            try
            {
                // Columns are read by name through GetOrdinal below, so their order in this list
                // does not matter.
                const string queryString = "SELECT [ID], [Code], [DisplayName], [PrintName], [AddressCode], [Address], " +
                                                            "[TaxNumber], [UniqueCode], [DocPrefix], [Note], [OrganizationID], [GroupID], [PriceGroupID], [Status]"
                                               + " FROM [Objects] ";
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    // A CommandTimeout of 0 removes the time limit, so a slow load waits
                    // indefinitely.
                    SqlCommand command = new SqlCommand(queryString, connection) { CommandTimeout = 0 };
                    SqlDataReader reader = command.ExecuteReader();

                    // An empty table returns false before the clearing below, so the shared
                    // collection keeps its previous contents.
                    if (!reader.HasRows)
                    {
                        return false;
                    }
                    int idColumnIndex = reader.GetOrdinal("ID");
                    int codeColumnIndex = reader.GetOrdinal("Code");
                    int nameColumnIndex = reader.GetOrdinal("DisplayName");
                    int printNameColumnIndex = reader.GetOrdinal("PrintName");
                    int addressCodeColumnIndex = reader.GetOrdinal("AddressCode");
                    int addressColumnIndex = reader.GetOrdinal("Address");
                    int taxNumberColumnIndex = reader.GetOrdinal("TaxNumber");
                    int uniqueCodeColumnIndex = reader.GetOrdinal("UniqueCode");
                    int docPrefixColumnIndex = reader.GetOrdinal("DocPrefix");
                    int organizationIdColumnIndex = reader.GetOrdinal("OrganizationID");
                    int priceGroupIdColumnIndex = reader.GetOrdinal("PriceGroupID");
                    int noteColumnIndex = reader.GetOrdinal("Note");
                    int groupIdColumnIndex = reader.GetOrdinal("GroupID");
                    int statusColumnIndex = reader.GetOrdinal("Status");
                    // Both Objects and OriginalList are cleared, but the loop adds rows only to
                    // Objects.
                    TeltaRexData.Objects.Clear();
                    TeltaRexData.Objects.OriginalList.Clear();

                    while (reader.Read())
                    {
                        // GetString and GetInt32 throw on NULL columns. The catch below then
                        // returns false with the collection only partly refilled. PrintName is
                        // assigned after DisplayName so the stored print name survives the
                        // DisplayName setter.
                        Object_v3 newObject = new Object_v3
                        {
                            ID = reader.GetInt32(idColumnIndex),
                            Code = reader.GetString(codeColumnIndex),
                            DisplayName = reader.GetString(nameColumnIndex),
                            PrintName = reader.GetString(printNameColumnIndex),
                            AddressCode = reader.GetString(addressCodeColumnIndex),
                            Address = reader.GetString(addressColumnIndex),
                            TaxNumber = reader.GetString(taxNumberColumnIndex),
                            UniqueCode = reader.GetString(uniqueCodeColumnIndex),
                            DocPrefix = reader.GetString(docPrefixColumnIndex),
                            OrganizationID = reader.GetInt32(organizationIdColumnIndex),
                            PriceGroupID = reader.GetInt32(priceGroupIdColumnIndex),
                            Note = reader.GetString(noteColumnIndex),
                            GroupID = reader.GetInt32(groupIdColumnIndex),
                            Status = reader.GetInt32(statusColumnIndex),
                        };
                        TeltaRexData.Objects.Add(newObject);
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a failed connection, is logged and reported as false.
                AppLogs.MessageLog(ex, "Method [Object_v3.GetObjectsBase]", ELogStatus.Information, false, true);
                return false;
            }
        }

        private bool GetUsingPrefixBase(string docPrefix)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    const string queryString = "SELECT DISTINCT [DocPrefix] FROM Operations WHERE [DocPrefix] = @DocPrefix";
                    SqlCommand command = new SqlCommand(queryString, connection);
                    command.Parameters.AddWithValue("@DocPrefix", docPrefix);
                    // ExecuteScalar returns null when no operation carries this prefix, so a
                    // non-null result means the prefix is in use.
                    return command.ExecuteScalar() != null;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Object_v3.GetUsingPrefixBase]", ELogStatus.Information, false, true);
                // On any error the prefix is reported as in use, so a failed query never answers
                // that the prefix is free.
                return true;
            }
        }
        private bool InsertBase()
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();

                    // SELECT SCOPE_IDENTITY() in the same batch returns the identity this insert
                    // generated, and that value becomes ID.
                    const string queryString = "INSERT INTO [Objects]" +
                        "([Code], [DisplayName], [PrintName], [AddressCode], [Address], [TaxNumber], [UniqueCode], " +
                        " [DocPrefix], [Note], [OrganizationID], [GroupID], [PriceGroupID], [Status]) " +
                        " VALUES(@Code, @DisplayName, @PrintName, @AddressCode, @Address, @TaxNumber, @UniqueCode, @DocPrefix, @Note, @OrganizationID, @GroupID, @PriceGroupID, @Status) " +
                        " SELECT SCOPE_IDENTITY() ";

                    SqlCommand command = new SqlCommand(queryString, connection);
                    command.Parameters.AddWithValue("@Code", Code);
                    command.Parameters.AddWithValue("@DisplayName", DisplayName);
                    command.Parameters.AddWithValue("@PrintName", PrintName);
                    command.Parameters.AddWithValue("AddressCode", AddressCode);
                    command.Parameters.AddWithValue("@Address", Address);
                    command.Parameters.AddWithValue("@TaxNumber", TaxNumber);
                    command.Parameters.AddWithValue("@UniqueCode", UniqueCode);
                    command.Parameters.AddWithValue("@DocPrefix", DocPrefix);
                    command.Parameters.AddWithValue("@Note", Note);
                    command.Parameters.AddWithValue("@OrganizationID", OrganizationID);
                    command.Parameters.AddWithValue("@GroupID", GroupID);
                    command.Parameters.AddWithValue("@PriceGroupID", PriceGroupID);
                    command.Parameters.AddWithValue("@Status", Status);

                    // SCOPE_IDENTITY comes back as a decimal and is converted to int; a result of
                    // 0 or less counts as failure.
                    ID = Convert.ToInt32(command.ExecuteScalar());

                    return ID > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Object_v3.InsertBase]", ELogStatus.Information, false, true);
                return false;
            }
        }

        /// <summary>
        /// Метод обновляет данные в таблице
        /// </summary>
        /// <returns></returns>
        private bool UpdateBase()
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();

                    const string queryString = "UPDATE [Objects] " +
                                                    "SET [Code] = @Code, [DisplayName] = @DisplayName, [PrintName] = @PrintName, [AddressCode] = @AddressCode, [Address] = @Address, " +
                        "[TaxNumber] = @TaxNumber, [UniqueCode] = @UniqueCode, [DocPrefix] = @DocPrefix, " +
                        "[Note] = @Note, [OrganizationID] = @OrganizationID, [GroupID] = @GroupID, [PriceGroupID] = @PriceGroupID, [Status] = @Status " +
                                                    "WHERE [ID] = @ID ";

                    SqlCommand command = new SqlCommand(queryString, connection);
                    command.Parameters.AddWithValue("@ID", ID);
                    command.Parameters.AddWithValue("@Code", Code);
                    command.Parameters.AddWithValue("@DisplayName", DisplayName);
                    command.Parameters.AddWithValue("@PrintName", PrintName);
                    command.Parameters.AddWithValue("AddressCode", AddressCode);
                    command.Parameters.AddWithValue("@Address", Address);
                    command.Parameters.AddWithValue("@TaxNumber", TaxNumber);
                    command.Parameters.AddWithValue("@UniqueCode", UniqueCode);
                    command.Parameters.AddWithValue("@DocPrefix", DocPrefix);
                    command.Parameters.AddWithValue("@Note", Note);
                    command.Parameters.AddWithValue("@OrganizationID", OrganizationID);
                    command.Parameters.AddWithValue("@GroupID", GroupID);
                    command.Parameters.AddWithValue("@PriceGroupID", PriceGroupID);
                    command.Parameters.AddWithValue("@Status", Status);

                    // At least one row must change. An object still at ID 0, never inserted,
                    // matches no row and returns false.
                    return command.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Object.UpdateBase]", ELogStatus.Information, false, true);
                return false;
            }
        }
        /// <summary>
        /// Метод удаляет данные из таблицы
        /// </summary>
        /// <returns></returns>
        private bool RemoveBase()
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();

                    // The NOT IN conditions turn the delete into a no-op when any user or
                    // operation refers to this object. ExecuteNonQuery then returns 0, and the
                    // method returns false rather than raising an error.
                    const string queryString = "DELETE FROM [Objects] WHERE [ID] = @ObjectID " +
                                               "AND [ID] NOT IN (SELECT [ObjectID] FROM [Users]) " +
                                               "AND [ID] NOT IN (SELECT DISTINCT [ObjectID] FROM [Operations] WHERE [ObjectID] = @ObjectID)";

                    SqlCommand command = new SqlCommand(queryString, connection);
                    command.Parameters.AddWithValue("@ObjectID", ID);

                    return command.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Object.RemoveBase]", ELogStatus.Information, false, true);
                return false;
            }
        }
        #endregion
    }
}
