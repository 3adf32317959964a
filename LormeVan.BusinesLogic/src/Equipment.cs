/*
 * Holds one equipment record in a private value-type struct and exposes each of its fields as a
 * property, which Dapper also fills when it loads rows from the Equipment table. BeginEdit,
 * CancelEdit and EndEdit take a snapshot of that struct and restore it, so a caller can undo
 * edits. Update reads the same snapshot to write the earlier values to the application log.
 * AddEdit inserts when ID is 0 and updates otherwise, and a successful insert also appends the
 * object to TeltaRexData.Equipment. GetAll replaces that shared list with every row, while
 * GetEquipmentOwnedByPartner returns only available rows for one owner in a new list.
 */
using LormeVan.BusinesLogic.Components;
using Dapper;
using LormeVan.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Text;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Оборудование
    /// </summary>
    public class Equipment : INotifyPropertyChanged
    {
        /// <summary>
        /// Текущие данные
        /// </summary>
        private DictionaryStruct currentData;

        /// <summary>
        /// Данные до начала транзакции
        /// </summary>
        private DictionaryStruct backupData;

        /// <summary>
        /// Признак открытой транзакции
        /// </summary>
        private bool inTxn;

        /// <summary>
        /// ID
        /// </summary>
        public int ID
        {
            // Every property reads and writes a field of currentData, so any value set through a
            // property is one that CancelEdit can roll back. Dapper's column mapping also goes
            // through these setters.
            get { return currentData.id; }
            set { currentData.id = value; }
        }

        /// <summary>
        /// Серийный номер
        /// </summary>
        public string SerialNumber
        {
            get { return currentData.serialNumber; }
            set { currentData.serialNumber = value; }
        }

        /// <summary>
        /// Модель
        /// </summary>
        public string Model
        {
            get { return currentData.model; }
            set { currentData.model = value; }
        }

        /// <summary>
        /// Описание
        /// </summary>
        public string Description
        {
            get { return currentData.description; }
            set { currentData.description = value; }
        }

        /// <summary>
        /// Дата гарантии
        /// </summary>
        public DateTime WarrantyDate
        {
            get { return currentData.warrantyDate; }
            set { currentData.warrantyDate = value; }
        }

        /// <summary>
        /// Дата лицензии
        /// </summary>
        public DateTime LicenseDate
        {
            get { return currentData.licenseDate; }
            set { currentData.licenseDate = value; }
        }

        /// <summary>
        /// Прошивка
        /// </summary>
        public string Firmware
        {
            get { return currentData.firmware; }
            set { currentData.firmware = value; }
        }

        /// <summary>
        /// ID Собственника
        /// </summary>
        public int OwnerID
        {
            get { return currentData.ownerId; }
            set
            {
                // This is the only setter that raises PropertyChanged, and it names Owner rather
                // than OwnerID because Owner is the value computed from OwnerID. Setting any other
                // property raises no event.
                currentData.ownerId = value;
                RaisePropertyChanged("Owner");
            }
        }

        /// <summary>
        /// Деятельность
        /// </summary>
        public string Location
        {
            get { return currentData.location; }
            set { currentData.location = value; }
        }

        /// <summary>
        /// Логин
        /// </summary>
        public string Login
        {
            get { return currentData.login; }
            set { currentData.login = value; }
        }

        /// <summary>
        /// Пароль
        /// </summary>
        public string Password
        {
            get { return currentData.password; }
            set { currentData.password = value; }
        }

        /// <summary>
        /// ID Владельца
        /// </summary>
        public int PartnerID
        {
            get { return currentData.partnerId; }
            set { currentData.partnerId = value; }
        }

        /// <summary>
        /// Начало действия
        /// </summary>
        public DateTime StartDate
        {
            get { return currentData.startDate; }
            set { currentData.startDate = value; }
        }

        /// <summary>
        /// Окончание действия
        /// </summary>
        public DateTime EndDate
        {
            get { return currentData.endDate; }
            set { currentData.endDate = value; }
        }

        /// <summary>
        /// Количество
        /// </summary>
        public int Quantity
        {
            get { return currentData.quantity; }
            set { currentData.quantity = value; }
        }

        /// <summary>
        /// ID связанного оборудования
        /// </summary>
        public int EquipmentID
        {
            get { return currentData.equipmentId; }
            set { currentData.equipmentId = value; }
        }

        /// <summary>
        /// Тип(Номенклатура, Подразделение, Контрагент)
        /// </summary>
        public int TypeID
        {
            // TypeName is computed from this value on each read, and changing it raises no event
            // for TypeName.
            get { return currentData.typeId; }
            set { currentData.typeId = value; }
        }

        /// <summary>
        /// ID Семейства
        /// </summary>
        public int GroupID
        {
            get => currentData.groupId;
            set => currentData.groupId = value;
        }

        /// <summary>
        /// Текущий статус
        /// </summary>
        public EDictionaryStatus Status
        {
            get { return currentData.status; }
            set { currentData.status = value; }
        }

        /// <summary>
        /// Собственник(Для выбора в контроле)
        /// </summary>
        public Partner_v3 Owner
        {
            get
            {
                // An OwnerID of 0 and an ID missing from TeltaRexData.Partners both give a fresh
                // placeholder partner whose DisplayName is Lang.НеУказан. A new placeholder is
                // built on each read, so two reads never return the same placeholder instance.
                if (OwnerID == 0)
                {
                    return new Partner_v3() { DisplayName = Lang.НеУказан };
                }

                // The cached partner list is searched on every read and nothing is stored on this
                // object, so the result follows both OwnerID and any later change to
                // TeltaRexData.Partners.
                Partner_v3 item = TeltaRexData.Partners.FirstOrDefault(p => p.ID == OwnerID);

                return item ?? new Partner_v3() { DisplayName = Lang.НеУказан };
            }
        }

        /// <summary>
        /// Партнер(Для выбора в контроле)
        /// </summary>
        public Partner_v3 Partner
        {
            get
            {
                // This is the same lookup as Owner but keyed by PartnerID, which the constructor
                // sets to 0, so a new record shows the placeholder until a partner is chosen.
                if (PartnerID == 0)
                {
                    return new Partner_v3() { DisplayName = Lang.НеУказан };
                }

                Partner_v3 item = TeltaRexData.Partners.FirstOrDefault(p => p.ID == PartnerID);

                return item ?? new Partner_v3() { DisplayName = Lang.НеУказан };
            }
        }

        /// <summary>
        /// Тип(Перевод)
        /// </summary>
        public string TypeName
        {
            // The enum cast accepts any int. A TypeID that names a member of EEquipmentType passes
            // that member's name to Translate_v2.Get, while an undefined value such as 99 passes
            // the text "99".
            get => Translate_v2.Get(((EEquipmentType)TypeID).ToString());
        }

        /// <summary>
        /// Событие обновления данных объекта
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Начало транзакции
        /// </summary>
        public void BeginEdit()
        {
            // A second BeginEdit while a transaction is open is ignored, so the snapshot keeps the
            // values from the first call until CancelEdit or EndEdit closes it.
            if (!inTxn)
            {
                // MemberwiseClone copies the currentData struct by value. The strings inside are
                // shared references but immutable, so later property sets on this object cannot
                // change backupData.
                Equipment item = (Equipment)Clone();
                backupData = item.currentData;
                inTxn = true;
            }
        }

        /// <summary>
        /// Отменить транзакцию
        /// </summary>
        public void CancelEdit()
        {
            if (inTxn)
            {
                // Assigning the struct copies every field back at once, including id. No
                // PropertyChanged is raised, so bound views are not told about the restored
                // values.
                currentData = backupData;
                inTxn = false;
            }
        }

        /// <summary>
        /// Завершить транзакцию
        /// </summary>
        public void EndEdit()
        {
            if (inTxn)
            {
                // The snapshot is reset to a default struct: null strings, zero numbers and
                // DateTime.MinValue dates. That default is what Update reads as the earlier values
                // when it runs after EndEdit or without a BeginEdit.
                backupData = new DictionaryStruct();
                inTxn = false;
            }
        }
        
        #region Конструктор

        /// <summary>
        /// Инициализация значениям по умолчанию
        /// </summary>
        public Equipment()
        {
            // New objects start with today's date at midnight in every date field, ownerId, typeId
            // and groupId of 1, partnerId 0 and status Available. The id of 0 makes AddEdit insert
            // rather than update. Dapper also creates objects through this constructor, and the
            // loaded columns then overwrite these defaults.
            currentData = new DictionaryStruct()
            {
                id = 0,
                serialNumber = string.Empty,
                model = string.Empty,
                description = string.Empty,
                warrantyDate = DateTime.Now.Date,
                licenseDate = DateTime.Now.Date,
                firmware = string.Empty,
                ownerId = 1,
                location = string.Empty,
                login = string.Empty,
                password = string.Empty,
                partnerId = 0,
                startDate = DateTime.Now.Date,
                endDate = DateTime.Now.Date,
                equipmentId = 0,
                quantity = 0,
                typeId = 1,
                groupId = 1,
                status = EDictionaryStatus.Available
            };
        }
        
        #endregion

        #region Методы

        /// <summary>
        /// Получить все записи из справочника
        /// </summary>
        /// <returns>true - если данные получены. false - если произошли ошибки</returns>
        public static bool GetAll()
        {
            // The result only reports success; the loaded rows go to TeltaRexData.Equipment, not
            // to the caller.
            return GetAllBase();
        }

        /// <summary>
        /// Получить все записи из справочника, относящиеся к определённому партнёру
        /// </summary>
        /// <returns>true - если данные получены. false - если произошли ошибки</returns>
        public static bool GetEquipmentOwnedByPartner(out List<Equipment> equipment, int ownerId)
        {
            // The out list is created before the query runs, so a caller always gets a non-null
            // list, and it is empty when the query fails. The throwaway Equipment only carries
            // ownerId into the instance query; none of its other fields are used.
            equipment = new List<Equipment>();
            return new Equipment() { OwnerID = ownerId }.GetEquipmentOwnedByPartnerBase(equipment);
        }

        /// <summary>
        /// Добавить или обновить запись в справочник
        /// </summary>
        /// <returns>true - если запись успешно обновлена или создана. false - если произошли ошибки</returns>
        public bool AddEdit()
        {
            // Any nonzero ID, negative ones included, takes the update path. UpdateBase then
            // returns false if no row has that ID.
            return ID == 0 ? Add() : Update();
        }

        /// <summary>
        /// Добавить запись в справочник
        /// </summary>
        /// <returns>true - если запись успешно создана. false - если произошли ошибки</returns>
        public bool Add()
        {
            // The overloads without an argument tag their log entries with Lang.Справочник as the
            // source of the change.
            return Add(Lang.Справочник);
        }

        /// <summary>
        /// Добавить запись в справочник
        /// </summary>
        /// <returns>true - если запись успешно создана. false - если произошли ошибки</returns>
        public bool Add(string changeFrom)
        {
            // The object joins the shared list, and the log entry is written, only after
            // InsertBase has stored the row and set ID from the new identity. A failed insert
            // leaves the shared list unchanged.
            if (!InsertBase())
            {
                AppLogs.MessageLog(Lang.НеУдалосьСоздатьЗаписьВСправочнике, ELogStatus.Warning, true);
                return false;
            }

            // The shared list holds this instance itself, not a copy, so later edits to the object
            // show in the list without a reload.
            TeltaRexData.Equipment.Add(this);
            ApplicationLog.AddRecord("[" + changeFrom + "]" + string.Format(Lang.СозданоОборудование, Model), ELogStatus.Information, "TeltaRex Commerce");

            return true;
        }

        /// <summary>
        /// Обновить запись в справочник
        /// </summary>
        /// <returns>true - если запись успешно обновлена. false - если произошли ошибки</returns>
        public bool Update()
        {
            return Update(Lang.Справочник);
        }

        /// <summary>
        /// Обновить запись в справочник
        /// </summary>
        /// <returns>true - если запись успешно обновлена. false - если произошли ошибки</returns>
        public bool Update(string changeFrom)
        {
            // On failure only the warning is shown. backupData and inTxn are left as they were, so
            // CancelEdit can still roll back the edit.
            if (!UpdateBase())
            {
                AppLogs.MessageLog(Lang.НеУдалосьОбновитьДанныеЗаписиВСправочнике, ELogStatus.Warning, true);
                return false;
            }

            // The earlier-values text is built from backupData, not currentData. It holds one line
            // per struct field in the form name: "value", for example model: "…" followed by a
            // line break.
            StringBuilder changeBuilder = new StringBuilder();
            changeBuilder.AppendLine(Lang.ДанныеДоРедакции);

            // Reflection lists the struct fields under their own names, such as serialNumber and
            // ownerId. NonPublic is needed because reflection treats internal fields as
            // non-public, and reflection does not fix the order of the fields.
            foreach (FieldInfo field in backupData.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                // The password field is skipped so its stored value never reaches the application
                // log. Because the match uses nameof, renaming the field keeps it excluded.
                if (field.Name == nameof(DictionaryStruct.password))
                {
                    continue;
                }

                changeBuilder.Append(field.Name);
                changeBuilder.Append(": \"");
                // GetValue boxes a copy of the struct. A null string gives null here, and
                // Append(null) adds nothing, so it prints as empty quotes.
                changeBuilder.Append(field.GetValue(backupData)?.ToString());
                changeBuilder.AppendLine("\" ");
            }

            // Two entries are written: a headline naming the current Model, then the multi-line
            // text of earlier values.
            ApplicationLog.AddRecord("[" + changeFrom + "] " + string.Format(Lang.РедакцияОборудования, Model), ELogStatus.Information, "TeltaRex Commerce");
            ApplicationLog.AddRecord(changeBuilder.ToString(), ELogStatus.Information, "TeltaRex Commerce");

            return true;
        }

        public object Clone()
        {
            // This is a shallow copy. The struct field is copied by value, while the
            // PropertyChanged delegate is copied by reference, so the clone shares any existing
            // subscribers.
            return MemberwiseClone();
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            // With no subscribers, the null-conditional invoke does nothing.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region Методы для работы с базой данных

        /// <summary>
        /// Получить все записи из справочника
        /// </summary>
        /// <returns>true - если данные получены. false - если произошли ошибки</returns>
        private static bool GetAllBase()
        {
            try
            {
                // The column names match the property names so that Dapper can map each one. ORDER
                // BY keeps the loaded list sorted by ID.
                string commandText = @"SELECT [ID],
                                              [SerialNumber],
                                              [Model],
                                              [Description],
                                              [WarrantyDate],
                                              [LicenseDate],
                                              [Firmware],
                                              [OwnerID],
                                              [Location],
                                              [Login],
                                              [Password],
                                              [PartnerID],
                                              [StartDate],
                                              [EndDate],
                                              [EquipmentID],
                                              [Quantity],
                                              [TypeID],
                                              [GroupID],
                                              [Status] FROM [Equipment] ORDER BY [ID]";

                // Dapper opens and closes a closed connection itself, so no Open call is needed
                // here.
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    // Both the visible list and its OriginalList are emptied before the reference
                    // is replaced, so code still holding the old FilteredBindingList sees it
                    // empty. If the query then throws, TeltaRexData.Equipment keeps that cleared
                    // list.
                    TeltaRexData.Equipment.Clear();
                    TeltaRexData.Equipment.OriginalList.Clear();
                    // The new list wraps the fully buffered query result, so the list is complete
                    // by the time it is assigned.
                    TeltaRexData.Equipment = new FilteredBindingList<Equipment>(conn.Query<Equipment>(commandText).ToList());
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Errors are caught and reported through AppLogs, so GetAll returns false rather
                // than throwing.
                AppLogs.MessageLog(ex, "Method [Equipment.GetAllBase]", ELogStatus.Information, false, true);
                return false;
            }
        }

        /// <summary>
        /// Получить все записи из справочника, относящиеся к определённому партнёру
        /// </summary>
        /// <returns>true - если данные получены. false - если произошли ошибки</returns>
        private bool GetEquipmentOwnedByPartnerBase(List<Equipment> equipment)
        {
            try
            {
                // GroupID is in this column list, so the loaded objects carry the stored group
                // value.
                string commandText = @"SELECT [ID],
                                              [SerialNumber],
                                              [Model],
                                              [Description],
                                              [WarrantyDate],
                                              [LicenseDate],
                                              [Firmware],
                                              [OwnerID],
                                              [Location],
                                              [Login],
                                              [Password],
                                              [PartnerID],
                                              [StartDate],
                                              [EndDate],
                                              [EquipmentID],
                                              [Quantity],
                                              [TypeID],
                                              [GroupID],
                                              [Status] FROM [Equipment] WHERE [OwnerID] = @OwnerID AND [Status] = @Status";

                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    // Only rows with this object's OwnerID and status Available are returned.
                    // Dapper turns the anonymous object's properties into @OwnerID and @Status.
                    var param = new
                    {
                        OwnerID = OwnerID,
                        Status = EDictionaryStatus.Available
                    };

                    // Dapper's Query is buffered by default, so every row is read before AddRange.
                    // The rows are appended to whatever the caller's list already holds.
                    IEnumerable<Equipment> items = conn.Query<Equipment>(commandText, param);
                    equipment.AddRange(items);
                    return true;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Equipment.GetEquipmentOwnedByPartnerBase]", ELogStatus.Information, false, true);
                return false;
            }
        }

        /// <summary>
        /// Добавить запись в базу данных
        /// </summary>
        /// <returns>true - если запись успешно создана. false - если произошли ошибки</returns>
        private bool InsertBase()
        {
            try
            {
                // ID is left out of the column list because the table assigns it. SELECT
                // SCOPE_IDENTITY() in the same batch returns the identity value this insert
                // produced.
                string commandText = @"INSERT INTO [dbo].[Equipment]([SerialNumber],
                                                                     [Model],
                                                                     [Description],
                                                                     [WarrantyDate],
                                                                     [LicenseDate],
                                                                     [Firmware],
                                                                     [OwnerID],
                                                                     [Location],
                                                                     [Login],
                                                                     [Password],
                                                                     [PartnerID],
                                                                     [StartDate],
                                                                     [EndDate],
                                                                     [EquipmentID],
                                                                     [Quantity],
                                                                     [TypeID],
                                                                     [GroupID],
                                                                     [Status])
                                                                     VALUES(@SerialNumber,
                                                                            @Model,
                                                                            @Description,
                                                                            @WarrantyDate,
                                                                            @LicenseDate,
                                                                            @Firmware,
                                                                            @OwnerID,
                                                                            @Location,
                                                                            @Login,
                                                                            @Password,
                                                                            @PartnerID,
                                                                            @StartDate,
                                                                            @EndDate,
                                                                            @EquipmentID,
                                                                            @Quantity,
                                                                            @TypeID,
                                                                            @GroupID,
                                                                            @Status) SELECT SCOPE_IDENTITY()";
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    // This method and UpdateBase use SqlCommand directly, so the connection must
                    // be opened explicitly before the command runs.
                    conn.Open();

                    // A 120-second timeout replaces SqlCommand's default of 30 seconds.
                    SqlCommand cmd = new SqlCommand(commandText, conn) { CommandTimeout = 120 };

                    cmd.Parameters.AddWithValue("SerialNumber", SerialNumber);
                    cmd.Parameters.AddWithValue("Model", Model);
                    cmd.Parameters.AddWithValue("Description", Description);
                    // Dates are sent as text with the time fixed at midnight, so any time of day
                    // held in the property is dropped before it reaches the column.
                    cmd.Parameters.AddWithValue("WarrantyDate", WarrantyDate.ToString("yyyy-MM-ddT00:00:00"));
                    cmd.Parameters.AddWithValue("LicenseDate", LicenseDate.ToString("yyyy-MM-ddT00:00:00"));
                    cmd.Parameters.AddWithValue("Firmware", Firmware);
                    cmd.Parameters.AddWithValue("OwnerID", OwnerID);
                    cmd.Parameters.AddWithValue("Location", Location);
                    cmd.Parameters.AddWithValue("Login", Login);
                    cmd.Parameters.AddWithValue("Password", Password);
                    cmd.Parameters.AddWithValue("PartnerID", PartnerID);
                    cmd.Parameters.AddWithValue("StartDate", StartDate.ToString("yyyy-MM-ddT00:00:00"));
                    cmd.Parameters.AddWithValue("EndDate", EndDate.ToString("yyyy-MM-ddT00:00:00"));
                    cmd.Parameters.AddWithValue("EquipmentID", EquipmentID);
                    cmd.Parameters.AddWithValue("Quantity", Quantity);
                    cmd.Parameters.AddWithValue("TypeID", TypeID);
                    cmd.Parameters.AddWithValue("GroupID", GroupID);
                    // Status is passed as the enum value, which SqlClient sends as the enum's
                    // underlying integer.
                    cmd.Parameters.AddWithValue("Status", Status);

                    // ExecuteScalar returns SCOPE_IDENTITY() as a decimal, and Convert.ToInt32
                    // turns it into the new ID. Writing it into this object means a later AddEdit
                    // goes through Update.
                    ID = Convert.ToInt32(cmd.ExecuteScalar());

                    // The insert only counts as successful if the returned ID is positive.
                    return ID > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Methods [Equipment.InsertBase]", ELogStatus.Information, false, true);
                return false;
            }
        }

        /// <summary>
        /// Обновить запись в базе данных
        /// </summary>
        /// <returns>true - если запись успешно обновлена. false - если произошли ошибки</returns>
        private bool UpdateBase()
        {
            try
            {
                string commandText = @"UPDATE [dbo].[Equipment] SET [SerialNumber] = @SerialNumber,
                                                                    [Model] = @Model,
                                                                    [Description] = @Description,
                                                                    [WarrantyDate] = @WarrantyDate,
                                                                    [LicenseDate] = @LicenseDate,
                                                                    [Firmware] = @Firmware,
                                                                    [OwnerID] = @OwnerID,
                                                                    [Location] = @Location,
                                                                    [Login] = @Login,
                                                                    [Password] = @Password,
                                                                    [PartnerID] = @PartnerID,
                                                                    [StartDate] = @StartDate,
                                                                    [EndDate] = @EndDate,
                                                                    [EquipmentID] = @EquipmentID,
                                                                    [Quantity] = @Quantity,
                                                                    [TypeID] = @TypeID,
                                                                    [GroupID] = @GroupID,
                                                                    [Status] = @Status
                                       WHERE [ID] = @ID";
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();

                    SqlCommand cmd = new SqlCommand(commandText, conn) { CommandTimeout = 120 };

                    // ID is used only in the WHERE clause. Every other column is overwritten with
                    // the object's current values, Password included.
                    cmd.Parameters.AddWithValue("ID", ID);
                    cmd.Parameters.AddWithValue("SerialNumber", SerialNumber);
                    cmd.Parameters.AddWithValue("Model", Model);
                    cmd.Parameters.AddWithValue("Description", Description);
                    cmd.Parameters.AddWithValue("WarrantyDate", WarrantyDate.ToString("yyyy-MM-ddT00:00:00"));
                    cmd.Parameters.AddWithValue("LicenseDate", LicenseDate.ToString("yyyy-MM-ddT00:00:00"));
                    cmd.Parameters.AddWithValue("Firmware", Firmware);
                    cmd.Parameters.AddWithValue("OwnerID", OwnerID);
                    cmd.Parameters.AddWithValue("Location", Location);
                    cmd.Parameters.AddWithValue("Login", Login);
                    cmd.Parameters.AddWithValue("Password", Password);
                    cmd.Parameters.AddWithValue("PartnerID", PartnerID);
                    cmd.Parameters.AddWithValue("StartDate", StartDate.ToString("yyyy-MM-ddT00:00:00"));
                    cmd.Parameters.AddWithValue("EndDate", EndDate.ToString("yyyy-MM-ddT00:00:00"));
                    cmd.Parameters.AddWithValue("EquipmentID", EquipmentID);
                    cmd.Parameters.AddWithValue("Quantity", Quantity);
                    cmd.Parameters.AddWithValue("TypeID", TypeID);
                    cmd.Parameters.AddWithValue("GroupID", GroupID);
                    cmd.Parameters.AddWithValue("Status", Status);

                    // Zero affected rows, which happens when no record has this ID, makes Update
                    // report failure and show its warning.
                    return cmd.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Equipment.UpdateBase]", ELogStatus.Information, false, true);
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Структура для транзакционного механизма
        /// </summary>
        private struct DictionaryStruct
        {
            /// <summary>
            /// These field names are what Update's change log prints, so renaming a field changes
            /// the logged text.
            /// </summary>
            internal int id;
            internal string serialNumber;
            internal string model;
            internal string description;
            internal DateTime warrantyDate;
            internal DateTime licenseDate;
            internal string firmware;
            internal int ownerId;
            internal string location;
            internal string login;
            internal string password;
            internal int partnerId;
            internal DateTime startDate;
            internal DateTime endDate;
            internal int equipmentId;
            internal int quantity;
            internal int typeId;
            internal int groupId;
            internal EDictionaryStatus status;
        }
    }
}
