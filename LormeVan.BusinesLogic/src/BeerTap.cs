/*
 * Keeps one beer tap as a row of the Equipment table and as an entry in the in-memory
 * TeltaRexData.BeerTaps list. The tap's values live in a private struct, so BeginEdit can copy it
 * whole as a backup, CancelEdit can restore it, and Update can log the old values. GetAllBase
 * reloads the list from the database. Add, Update, UpdateMark and Remove write single rows and
 * keep the list in step. IsCheckMark checks a scanned mark before it is bound to a tap. Derived
 * properties work out the remaining volume and time left, and they give zero when no mark is set.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using LormeVan.Resources;

namespace LormeVan.BusinesLogic
{
    public class BeerTap : IDictionary_v2, ICloneable, INotifyPropertyChanged
    {
        /// <summary>
        /// Only UpdateStatus uses this name; the SQL text in the private methods writes [Equipment]
        /// directly.
        /// </summary>
        private const string TableName = "Equipment";
        #region Private
        /// <summary>
        /// Because this is a value type, assigning it copies every field at once, which is what
        /// lets BeginEdit, CancelEdit and Update take and restore snapshots with a plain
        /// assignment.
        /// </summary>
        private struct DictionaryStruct
        {
            internal int id;
            internal string displayName;
            internal int goodId;
            internal int objectId;
            internal string mark;
            internal decimal capacity;
            internal DateTime connectDate;
            internal DateTime expirationDate;
            internal int groupId;
            internal string note;
            internal int status;
        }
        private bool isActive;
        /// <summary>
        /// Live values behind all the public data properties; property setters write straight into
        /// it.
        /// </summary>
        private DictionaryStruct currentData;
        /// <summary>
        /// Snapshot taken by BeginEdit; outside an edit it holds default values (zeros and null
        /// strings), and Update logs whatever it holds.
        /// </summary>
        private DictionaryStruct backupData;
        /// <summary>
        /// True between BeginEdit and EndEdit or CancelEdit; repeated BeginEdit calls while it is
        /// set keep the first snapshot.
        /// </summary>
        private Boolean inTxn = false;
        #endregion Private

        public BeerTap()
        {
            // A new tap starts active (status 1), connected now and expiring ten days from now,
            // with empty strings rather than nulls so Mark checks and string building work at
            // once.
            currentData = new DictionaryStruct
            {
                id = 0,
                displayName = string.Empty,
                goodId = 0,
                objectId = 0,
                mark = string.Empty,
                capacity = 0,
                connectDate = DateTime.Now,
                expirationDate = DateTime.Now.AddDays(10),
                groupId = 0,
                note = string.Empty,
                status = 1
            };
        }

        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        #region ChangeActive
        public delegate void CommonEventHandler(object sender, EventArgs e);
        public event CommonEventHandler ChangeActive;
        protected virtual void OnActive(EventArgs e)
        {
            ChangeActive?.Invoke(this, e);
        }
        #endregion ChangeActive
        #region ChangeMark
        public event CommonEventHandler ChangeMark;
        protected virtual void OnChangeMark(EventArgs e)
        {
            ChangeMark?.Invoke(this, e);
        }
        #endregion ChangeMark
        #region Refresh
        public event CommonEventHandler RefreshQuantity;
        protected virtual void OnRefreshQuantity(EventArgs e)
        {
            RefreshQuantity?.Invoke(this, e);
        }
        #endregion Refresh
        #endregion Events
        #region Свойства
        public int ID
        {
            get => currentData.id;
            set => currentData.id = value;
        }
        public string DisplayName
        {
            get => currentData.displayName;
            set => currentData.displayName = value;
        }
        public int GoodID
        {
            get => currentData.goodId;
            set => currentData.goodId = value;
        }
        public int ObjectID
        {
            get => currentData.objectId;
            set => currentData.objectId = value;
        }
        /// <summary>
        /// Assigning Mark always raises ChangeMark, even when the value is unchanged, and this
        /// includes Copy clearing it and the object initializer in GetAllBase.
        /// </summary>
        public string Mark
        {
            get => currentData.mark;
            set
            {
                currentData.mark = value;
                OnChangeMark(new EventArgs());
            }
        }
        public decimal Capacity
        {
            get => currentData.capacity;
            set => currentData.capacity = value;
        }
        public DateTime ConnectDate
        {
            get => currentData.connectDate;
            set => currentData.connectDate = value;
        }
        public DateTime ExpirationDate
        {
            get => currentData.expirationDate;
            set => currentData.expirationDate = value;
        }
        public int GroupID
        {
            get => currentData.groupId;
            set => currentData.groupId = value;
        }
        public string Note
        {
            get => currentData.note;
            set => currentData.note = value;
        }
        public int Status
        {
            get => currentData.status;
            set => currentData.status = value;
        }
        /// <summary>
        /// Parsed from Code, which is never persisted, so it reflects only what a caller set on
        /// this instance.
        /// </summary>
        public int CodeNumber => ConvertString.ToInt(Code);
        [JsonIgnore]
        public int ExpirationDateInDays => !string.IsNullOrWhiteSpace(Mark) ? (ExpirationDate - DateTime.Now).Days : 0;
        [JsonIgnore]
        public int ExpirationDateInHours => !string.IsNullOrWhiteSpace(Mark) ? (ExpirationDate - DateTime.Now).Hours : 0;
        /// <summary>
        /// Falls back to hours when fewer than a whole day remains: 5 hours left gives 0 days, so
        /// it returns 5; 3 hours past expiry gives -3.
        /// </summary>
        [JsonIgnore]
        public int ExpirationDateCount => ExpirationDateInDays > 0 ? ExpirationDateInDays : ExpirationDateInHours;
        /// <summary>
        /// With a mark, Capacity 50 and 12.5 written off this gives 37.5; with no mark it is 0
        /// whatever the capacity is.
        /// </summary>
        [JsonIgnore]
        public decimal TotalQuantity => string.IsNullOrWhiteSpace(Mark) ? 0 : Capacity -QuantityWrittenOff;
        /// <summary>
        /// Calls Excises.GetWrittenOffQuantity on every read, so TotalQuantity does this lookup
        /// each time it is read as well.
        /// </summary>
        [JsonIgnore]
        public decimal QuantityWrittenOff => string.IsNullOrWhiteSpace(Mark) ? 0 : Excises.GetWrittenOffQuantity(Mark, GoodID, ObjectID);
        [JsonIgnore]
        public bool IsActive
        {
            get => isActive;
            set
            {
                isActive = value;
                OnActive(new EventArgs());
            }
        }
        [JsonIgnore]
        public string GoodName => Good == null ? string.Empty : Good.DisplayName;
        [JsonIgnore]
        public Object_v3 ObjectDict
        {
            get
            {
                if (ObjectID == 0)
                    return new Object_v3 { DisplayName = Lang.НеУказан };

                return TeltaRexData.Objects.FirstOrDefault(o => o.ID == ObjectID) ??
                       new Object_v3 {DisplayName = Lang.НеУказан};
            }
        }
        [JsonIgnore]
        public Good_v3 Good
        {
            get
            {
                if (ID == 0)
                {
                    return new Good_v3 { DisplayName = Lang.НеУказан };
                }
                return Good_v3.Get(GoodID, out Good_v3 item) ? item : new Good_v3 { DisplayName = Lang.НеУказан };
            }
        }

        [JsonIgnore]
        public string Code { get; set; }
        [JsonIgnore]
        public string PrintName { get; set; }
        [JsonIgnore]
        public bool IsService => false;
        [JsonIgnore]
        public bool IsChecked { get; set; }
        [JsonIgnore]
        public EDictionaryStatus EStatus => (EDictionaryStatus) Status;
        [JsonIgnore]
        public bool IsRepeatValue { get; set; }
        /// <summary>
        /// A tap counts as connected when it holds a non-blank mark, the same test that gates the
        /// expiry and quantity properties.
        /// </summary>
        [JsonIgnore]
        public bool IsConnected => !string.IsNullOrWhiteSpace(Mark);
        #endregion Свойства
        #region Методы
        #region IEditableObject Members
        /// <summary>
        /// Clone is a memberwise copy and currentData is a struct, so the clone's currentData is an
        /// independent copy of all values at this moment.
        /// </summary>
        public void BeginEdit()
        {
            if (!inTxn)
            {
                var newBeerTap = (BeerTap) Clone();
                backupData = newBeerTap.currentData;
                inTxn = true;
            }
        }

        /// <summary>
        /// Restores the snapshot by plain assignment, so no ChangeMark or other event is raised for
        /// the values it reverts.
        /// </summary>
        public void CancelEdit()
        {
            if (!inTxn) return;
            currentData = backupData;
            inTxn = false;
        }

        /// <summary>
        /// Clears the snapshot, so Update must run before EndEdit if its log should show the values
        /// from before the edit.
        /// </summary>
        public void EndEdit()
        {
            if (!inTxn) return;
            backupData = new DictionaryStruct();
            inTxn = false;
        }
        #endregion IEditableObject Members

        public override string ToString() => DisplayName;
        /// <summary>
        /// Clears only the mark, through the setter, so ChangeMark fires; all other values stay as
        /// they are.
        /// </summary>
        public void Copy() => Mark = string.Empty;
        public string GetMaxCode() => string.Empty;
        public void Refresh() => OnRefreshQuantity(new EventArgs());
        /// <summary>
        /// Passes the current Status for this ID to the shared status updater, using TableName.
        /// </summary>
        public bool UpdateStatus() => Dictionarу.UpdateStatusBase_v2(TableName, ID, Status, 0, true);
        #region Static Methods
        public static bool GetAll() => GetAllBase();
        /// <summary>
        /// Checks, in order: the text is not blank, the mark is of the common type, exactly one
        /// good matches its GTIN, the good fits the tap, no loaded tap already holds the mark, and
        /// the mark has not appeared in excise operations. Each failure sets message and returns
        /// false. itemMark is reset first, so on blank input it comes back empty.
        /// </summary>
        public static bool IsCheckMark(BeerTap beerTap, out string message, string searchText, ref ItemMark itemMark)
        {
            message = string.Empty;
            itemMark = new ItemMark();

            if (string.IsNullOrWhiteSpace(searchText))
            {
                message = "Марка не указана";
                return false;
            }

            // Parses the scanned text and returns the GTIN it contains through the out value;
            // later steps compare against SafeMark, not the raw text.
            itemMark = MarkProduction.ToMarkType(searchText, out var gtin);
            if (itemMark.MarkCodeType != EMarkCodeType.Common)
            {
                message = "Марка не является подходящей для розливного пива";
                return false;
            }

            if (!Good_v3.Find(null, out var newGood, gtin.ToString()))
            {
                message = "Не удалось найти товар, который соответствует GTIN в марке";
                return false;
            }

            if (newGood.IsOpenDictionary)
            {
                message = $@"Найдено несколько товаров с таким GTIN (штрихкодом) [{gtin}]. Обработайте базу данных на наличие дублей и повторите попытку постановки на кран.";
                return false;
            }

            // A new tap (ID 0) takes its good from the mark, and this assignment stays even if a
            // later check fails; an existing tap keeps its good, and a mark for a different good
            // is rejected.
            beerTap.GoodID = beerTap.ID == 0 ? newGood.Good.ID : beerTap.GoodID;
            if (beerTap.ID != 0 && newGood.Good.ID != beerTap.GoodID)
            {
                message = "Указанная марка товара [" + newGood.Good.DisplayName + "] не предназначена для выбранного крана [" + beerTap.GoodName + "].";
                return false;
            }

            var tempCode = itemMark.SafeMark;
            // Searches only the in-memory list, so taps not loaded by GetAll are not checked here.
            var findBeerTap = TeltaRexData.BeerTaps.FirstOrDefault(b => b.Mark.Equals(tempCode));
            if (findBeerTap != null)
            {
                message = @"Марка уже подключена к [" + findBeerTap.DisplayName + "] для товара [" + findBeerTap.GoodName + "] на объект [" + findBeerTap.ObjectDict?.DisplayName + "].";
                return false;
            }

            // This case also sets IsRepeatValue, so a caller can tell "ask to reuse the mark"
            // apart from the hard failures above, which share the same false return.
            if (Excises.CheckExcise(itemMark.SafeMark).Equals(true))
            {
                beerTap.IsRepeatValue = true;
                message = "Марка ранее уже участвовала в операциях.\nПоставить марку повторно?";
                return false;
            }

            return true;
        }
        #endregion
        /// <summary>
        /// An ID of 0 means the row does not exist yet, so it inserts; otherwise it updates by ID.
        /// </summary>
        public bool AddEdit() => ID == 0 ? Add() : Update();
        public bool Add() => Add(Lang.Справочник);
        /// <summary>
        /// A blank DisplayName is replaced before the insert. Only after a successful insert is the
        /// tap added to TeltaRexData.BeerTaps and logged with changeFrom in brackets.
        /// </summary>
        public bool Add(string changeFrom)
        {
            DisplayName = string.IsNullOrWhiteSpace(DisplayName) ? Lang.Кран : DisplayName;

            if (!InsertBase())
            {
                AppLogs.MessageLog(Lang.НеУдалосьСоздатьЗаписьВСправочнике, ELogStatus.Warning);
                return false;
            }
            TeltaRexData.BeerTaps.Add(this);
            ApplicationLog.AddRecord("[" + changeFrom + "]" + string.Format(Lang.СозданКран, DisplayName), ELogStatus.Information, "TeltaRex Commerce");
            return true;
        }
        public bool Update() => Update(Lang.Справочник);
        /// <summary>
        /// Writes only the columns in UpdateBase; GroupID and the dates are not written here, and
        /// UpdateMark writes the mark-related dates.
        /// </summary>
        public bool Update(string changeFrom)
        {
            DisplayName = string.IsNullOrWhiteSpace(DisplayName) ? Lang.Кран : DisplayName;
            if (!UpdateBase())
            {
                AppLogs.MessageLog(Lang.НеУдалосьОбновитьДанныеЗаписиВСправочнике, ELogStatus.Warning);
                return false;
            }
            var compare = new System.Text.StringBuilder();
            compare.AppendLine(Lang.ДанныеДоРедакции);
            // Uses reflection over the struct's fields to write each one as name: "value". A null
            // string field comes out as empty quotes.
            foreach (var field in backupData.GetType().GetFields(System.Reflection.BindingFlags.NonPublic |
                                                                 System.Reflection.BindingFlags.Instance |
                                                                 System.Reflection.BindingFlags.Public))
            {
                compare.Append(field.Name);
                compare.Append(@": """);
                compare.Append(field.GetValue(backupData)?.ToString());
                compare.AppendLine(@""" ");
            }
            ApplicationLog.AddRecord("[" + changeFrom + "] " + string.Format(Lang.РедакцияКранов, DisplayName), ELogStatus.Information, "TeltaRex Commerce");
            ApplicationLog.AddRecord(compare.ToString(), ELogStatus.Information, "TeltaRex Commerce");
            return true;
        }
        public bool UpdateMark() => UpdateMarkBase();
        /// <summary>
        /// A tap with a mark cannot be removed; the DELETE also requires an empty Location in the
        /// database, so a row whose stored mark is not empty is left in place and false is
        /// returned.
        /// </summary>
        public bool Remove()
        {
            if (!string.IsNullOrWhiteSpace(Mark))
            {
                AppLogs.MessageLog(Lang.НельзяУдалитьКранСЗакреплённойМаркойЗаНим, ELogStatus.Warning);
                return false;
            }
            if (!RemoveBase())
            {
                AppLogs.MessageLog(Lang.НеУдалосьУдалитьЗаписьИзСправочника, ELogStatus.Warning);
                return false;
            }
            // Removes the tap from both the view list and OriginalList, so a later filter cannot
            // bring it back.
            TeltaRexData.BeerTaps.Remove(this);
            TeltaRexData.BeerTaps.OriginalList.Remove(this);
            ApplicationLog.AddRecord(string.Format(Lang.СтолУдалён, DisplayName), ELogStatus.Information, "TeltaRex Commerce");
            return true;
        }
        #endregion Методы
        #region Private Methods
        /// <summary>
        /// Reloads all taps from the database into TeltaRexData.BeerTaps. With no rows it returns
        /// false and leaves the current lists as they are.
        /// </summary>
        private static bool GetAllBase()
        {
            try
            {
                // Reads every Equipment column, but only the ones whose ordinals are taken below
                // map onto the tap.
                const string baseCommandText = "SELECT" +
                                               " [ID]" +
                                               ", [SerialNumber]" +
                                               ", [Model]" +
                                               ", [Description]" +
                                               ", [WarrantyDate]" +
                                               ", [LicenseDate]" +
                                               ", [Firmware]" +
                                               ", [OwnerID]" +
                                               ", [Location]" +
                                               ", [Login]" +
                                               ", [Password]" +
                                               ", [PartnerID]" +
                                               ", [StartDate]" +
                                               ", [EndDate]" +
                                               ", [EquipmentID]" +
                                               ", [Quantity]" +
                                               ", [TypeID]" +
                                               ", [GroupID]" +
                                               ", [Status]" +
                                               " FROM [Equipment]" +
                                               " WHERE [TypeID] = @TypeID" +
                                               " ORDER BY [ID]";
                using (var sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();
                    var command = new SqlCommand(baseCommandText, sqlConnection);
                    // Only equipment of the beer-tap type is loaded; InsertBase writes the same
                    // TypeID, so new rows show up on reload.
                    command.Parameters.AddWithValue("TypeID", (int)EEquipmentType.ProductionBeerTaps);
                    SqlDataReader reader = command.ExecuteReader();
                    // The lists are cleared only once rows are known to exist, so an empty result
                    // keeps the taps already loaded.
                    if (reader.HasRows == false)
                        return false;
                    TeltaRexData.BeerTaps.Clear(); TeltaRexData.BeerTaps.OriginalList.Clear();
                    var idOrdinal = reader.GetOrdinal("ID");
                    var modelOrdinal = reader.GetOrdinal("Model");
                    var descriptionOrdinal = reader.GetOrdinal("Description");
                    var warrantyDateOrdinal = reader.GetOrdinal("WarrantyDate");
                    var firmwareOrdinal = reader.GetOrdinal("Firmware");
                    var ownerIdOrdinal = reader.GetOrdinal("OwnerID");
                    var locationOrdinal = reader.GetOrdinal("Location");
                    var startDateOrdinal = reader.GetOrdinal("StartDate");
                    var equipmentIDOrdinal = reader.GetOrdinal("EquipmentID");
                    var groupIDOrdinal = reader.GetOrdinal("GroupID");
                    var statusOrdinal = reader.GetOrdinal("Status");

                    while (reader.Read())
                    {
                        // Columns map as Model to DisplayName, EquipmentID to GoodID, OwnerID to
                        // ObjectID, Location to Mark, Firmware (text) to Capacity, Description to
                        // Note, StartDate to ConnectDate, WarrantyDate to ExpirationDate; a true
                        // Status bit becomes 1, false becomes 0. GetString and GetInt32 throw on
                        // NULL columns, which ends in the catch and a false result.
                        TeltaRexData.BeerTaps.Add(new BeerTap
                        {
                            ID = reader.GetInt32(idOrdinal),
                            DisplayName = reader.GetString(modelOrdinal),
                            GoodID = reader.GetInt32(equipmentIDOrdinal),
                            ObjectID = reader.GetInt32(ownerIdOrdinal),
                            Mark = reader.GetString(locationOrdinal),
                            Capacity = ConvertString.ToDecimal(reader.GetString(firmwareOrdinal)),
                            Note = reader.GetString(descriptionOrdinal),
                            ConnectDate = reader.GetDateTime(startDateOrdinal),
                            ExpirationDate = reader.GetDateTime(warrantyDateOrdinal),
                            GroupID = reader.GetInt32(groupIDOrdinal),
                            Status = reader.GetBoolean(statusOrdinal) ? 1 : 0
                        });
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [BeerTap.GetAllBase]", ELogStatus.Information);
                return false;
            }
        }
        /// <summary>
        /// Runs the INSERT and SELECT SCOPE_IDENTITY() in one batch, so ExecuteScalar returns the
        /// new row's identity; columns with no tap value get empty strings or 0.
        /// </summary>
        private bool InsertBase()
        {
            try
            {
                const string baseCommandText = "INSERT INTO [dbo].[Equipment]" +
                                               " ([SerialNumber]" +
                                               ", [Model]" +
                                               ", [Description]" +
                                               ", [WarrantyDate]" +
                                               ", [LicenseDate]" +
                                               ", [Firmware]" +
                                               ", [OwnerID]" +
                                               ", [Location]" +
                                               ", [Login]" +
                                               ", [Password]" +
                                               ", [PartnerID]" +
                                               ", [StartDate]" +
                                               ", [EndDate]" +
                                               ", [EquipmentID]" +
                                               ", [Quantity]" +
                                               ", [TypeID]" +
                                               ", [GroupID]" +
                                               ", [Status])" +
                                               " VALUES" +
                                               " (@SerialNumber" +
                                               ", @Model" +
                                               ", @Description" +
                                               ", @WarrantyDate" +
                                               ", @LicenseDate" +
                                               ", @Firmware" +
                                               ", @OwnerID" +
                                               ", @Location" +
                                               ", @Login" +
                                               ", @Password" +
                                               ", @PartnerID" +
                                               ", @StartDate" +
                                               ", @EndDate" +
                                               ", @EquipmentID" +
                                               ", @Quantity" +
                                               ", @TypeID" +
                                               ", @GroupID" +
                                               ", @Status)" +
                                               " SELECT SCOPE_IDENTITY()";
                using (var sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();
                    var command = new SqlCommand(baseCommandText, sqlConnection)
                    {
                        CommandTimeout = 120
                    };
                    command.Parameters.AddWithValue("SerialNumber", string.Empty);
                    command.Parameters.AddWithValue("Model", DisplayName);
                    command.Parameters.AddWithValue("Description", Note);
                    // Dates are sent as text with the time part zeroed, so only the date of
                    // ExpirationDate and ConnectDate is stored; LicenseDate and EndDate are set to
                    // today.
                    command.Parameters.AddWithValue("WarrantyDate", ExpirationDate.ToString("yyyy-MM-ddT00:00:00"));
                    command.Parameters.AddWithValue("LicenseDate", DateTime.Now.ToString("yyyy-MM-ddT00:00:00"));
                    // Capacity is stored as text in the Firmware column and parsed back by
                    // GetAllBase.
                    command.Parameters.AddWithValue("Firmware", Capacity.ToString());
                    command.Parameters.AddWithValue("OwnerID", ObjectID);
                    command.Parameters.AddWithValue("Location", Mark);
                    command.Parameters.AddWithValue("Login", string.Empty);
                    command.Parameters.AddWithValue("Password", string.Empty);
                    command.Parameters.AddWithValue("PartnerID", 0);
                    command.Parameters.AddWithValue("StartDate", ConnectDate.ToString("yyyy-MM-ddT00:00:00"));
                    command.Parameters.AddWithValue("EndDate", DateTime.Now.ToString("yyyy-MM-ddT00:00:00"));
                    command.Parameters.AddWithValue("EquipmentID", GoodID);
                    command.Parameters.AddWithValue("Quantity", 0);
                    command.Parameters.AddWithValue("TypeID", ((int) EEquipmentType.ProductionBeerTaps));
                    command.Parameters.AddWithValue("GroupID", GroupID);
                    command.Parameters.AddWithValue("Status", Status);
                    // Stores the new identity on this instance, so AddEdit on it will later take
                    // the Update path.
                    ID = Convert.ToInt32(command.ExecuteScalar());
                    return ID > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Methods [Equipment.InsertBase]", ELogStatus.Information);
                return false;
            }
        }
        /// <summary>
        /// Returns true only when a row with this ID was changed; a missing ID gives false without
        /// an exception.
        /// </summary>
        private bool UpdateBase()
        {
            try
            {
                const string baseCommandText = "UPDATE [dbo].[Equipment]" +
                                               " SET [Model] = @Model" +
                                               ", [Description] = @Description" +
                                               ", [OwnerID] = @OwnerID" +
                                               ", [Location] = @Location" +
                                               ", [Firmware] = @Firmware" +
                                               ", [EquipmentID] = @EquipmentID" + 
                                               ", [Status] = @Status" +
                                               " WHERE [ID] = @ID";
                using (var sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();
                    var command = new SqlCommand(baseCommandText, sqlConnection)
                    {
                        CommandTimeout = 120
                    };
                    command.Parameters.AddWithValue("ID", ID);
                    command.Parameters.AddWithValue("Model", DisplayName);
                    command.Parameters.AddWithValue("Description", Note);
                    command.Parameters.AddWithValue("OwnerID", ObjectID);
                    command.Parameters.AddWithValue("Location", Mark);
                    command.Parameters.AddWithValue("Firmware", Capacity.ToString());
                    command.Parameters.AddWithValue("EquipmentID", GoodID);
                    command.Parameters.AddWithValue("Status", Status);
                    return command.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Equipment.UpdateBase]", ELogStatus.Information);
                return false;
            }
        }
        /// <summary>
        /// Updates only the mark, capacity and the two mark dates for this ID, leaving name,
        /// object, good and status as they are.
        /// </summary>
        private bool UpdateMarkBase()
        {
            try
            {
                const string baseCommandText = "UPDATE [dbo].[Equipment]" +
                                               " SET [WarrantyDate] = @WarrantyDate" +
                                               ", [StartDate] = @StartDate" +
                                               ", [Location] = @Location" +
                                               ", [Firmware] = @Firmware" +
                                               " WHERE [ID] = @ID";
                using (var sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();
                    var command = new SqlCommand(baseCommandText, sqlConnection)
                    {
                        CommandTimeout = 120
                    };
                    command.Parameters.AddWithValue("ID", ID);
                    command.Parameters.AddWithValue("Location", Mark);
                    command.Parameters.AddWithValue("Firmware", Capacity.ToString());
                    // Unlike InsertBase, these dates are passed as DateTime values, so the time of
                    // day is kept.
                    command.Parameters.AddWithValue("StartDate", ConnectDate);
                    command.Parameters.AddWithValue("WarrantyDate", ExpirationDate);
                    return command.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Equipment.UpdateBase]", ELogStatus.Information);
                return false;
            }
        }
        /// <summary>
        /// Returns false when the row is missing or its Location is not empty, as well as on an
        /// exception.
        /// </summary>
        private bool RemoveBase()
        {
            try
            {
                using (var sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();
                    SqlCommand command = new SqlCommand("DELETE FROM [Equipment] WHERE [ID] = @ID AND [Location] = ''", sqlConnection);
                    command.Parameters.AddWithValue("@ID", ID);
                    return command.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [BeerTap.RemoveBase]", ELogStatus.Information);
                return false;
            }
        }
        #endregion Private Methods
        #region Methods
        /// <summary>
        /// A shallow copy: currentData is copied by value, while event subscribers and the backup
        /// struct are shared as they are.
        /// </summary>
        public Object Clone()
        {
            return MemberwiseClone();
        }
        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion Methods
    }
}
