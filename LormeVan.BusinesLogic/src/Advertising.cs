/*
 * Loads, filters and saves advertising campaigns held in the Advertisings table of a SQL Server
 * database. GetAll and GetAllActive both go through GetAllBase, which empties the shared
 * TeltaRexData.Advertisings list and refills it, loading each campaign's slides through
 * AdvertisingItem.Get. GetAllActive then replaces that list with a filtered copy. For instance
 * changes, AddUpdate picks Add or Update by whether ID is still 0; these and Remove each call a
 * private method that opens its own connection, runs one parameterized command and turns any
 * exception into a logged false. The value 1900-01-01 00:00:00 stands for "no date" wherever dates
 * are compared.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using LormeVan.Resources;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// An advertising campaign, optionally tied to one store object, holding its slides in Items.
    /// Loaded campaigns live in the shared TeltaRexData.Advertisings list.
    /// </summary>
    public class Advertising : INotifyPropertyChanged
    {
        #region Fields

        private string name = string.Empty;
        private bool status = true;
        /// <summary>
        /// Replaced as a whole by GetAllBase with the sorted list from AdvertisingItem.Get; a new
        /// campaign starts with an empty list.
        /// </summary>
        public List<AdvertisingItem> Items = new List<AdvertisingItem>();

        #endregion

        #region Properties

        /// <summary>
        /// Stays 0 until InsertBase stores the identity value the database returns; AddUpdate reads
        /// 0 as "not saved yet".
        /// </summary>
        public int ID { get; set; }

        public string Name
        {
            get => name;
            set
            {
                name = value;
                RaisePropertyChanged(nameof(Name));
                // SpecialName is built from Name, so bindings that show it are told to refresh as
                // well.
                RaisePropertyChanged(nameof(SpecialName));
            }
        }

        /// <summary>
        /// 0 means the campaign is tied to no object; GetAllBase's filtered query returns such
        /// campaigns for every objectId.
        /// </summary>
        public int ObjectID { get; set; }

        /// <summary>
        /// Midnight of 1900-01-01 is the unset value, and GetAllActive and SpecialName compare
        /// against exactly this value, so the same day with any other time counts as a real date.
        /// </summary>
        public DateTime StartDate { get; set; } = new DateTime(1900, 1, 1, 0, 0, 0);

        public DateTime EndDate { get; set; } = new DateTime(1900, 1, 1, 0, 0, 0);

        public bool Status
        {
            get => status;
            set
            {
                status = value;
                RaisePropertyChanged(nameof(Status));
            }
        }

        /// <summary>
        /// Empty when no object is set or when the ID is not found in TeltaRexData.Objects; the
        /// list is searched on every read.
        /// </summary>
        public string ObjectName
        {
            get
            {
                if (ObjectID == 0)
                    return string.Empty;

                var object_v3 = TeltaRexData.Objects.FirstOrDefault(o => o.ID == ObjectID);

                return object_v3 == null ? string.Empty : object_v3.DisplayName;
            }
        }

        /// <summary>
        /// Joins lines with \n: first Name, then the object's DisplayName when ObjectID &gt; 0 and
        /// the object exists, then the date range when EndDate is set. For example, Name "Sale"
        /// with object "Shop" and an unset EndDate gives "Sale\nShop".
        /// </summary>
        public string SpecialName
        {
            get
            {
                var specialName = Name;

                if (ObjectID > 0)
                {
                    var object_v3 = TeltaRexData.Objects.FirstOrDefault(o => o.ID == ObjectID);
                    if (object_v3 != null)
                        specialName = $"{specialName}\n{object_v3.DisplayName}";
                }

                // Only EndDate decides whether the range appears, so a set StartDate alone shows
                // no dates, while a set EndDate with an unset StartDate prints the 1900 value as
                // the start.
                if (EndDate != new DateTime(1900, 1, 1, 0, 0, 0))
                    specialName += $"\nС {StartDate:dd.MM.yy} до {EndDate:dd.MM.yy}";

                return specialName;
            }
        }

        #endregion

        #region Constructor

        public Advertising()
        {

        }

        #endregion

        #region Methods

        /// <summary>
        /// Replaces TeltaRexData.Advertisings with the campaigns from the database; a non-zero
        /// objectId also keeps campaigns with ObjectID 0.
        /// </summary>
        public static bool GetAll(int objectId = 0)
        {
            return GetAllBase(objectId);
        }

        public static bool GetAllActive(int objectId = 0)
        {
            // A failed load returns false before the filter runs. The filtered result is a new
            // List assigned to TeltaRexData.Advertisings, so code that still holds the old list
            // reference keeps the unfiltered campaigns.
            if (!GetAllBase(objectId))
                return false;

            // Keeps enabled campaigns that have slides and either no dates at all, an end date
            // after today together with a start date on or before today. A campaign with a set end
            // date that has already passed is left out.
            TeltaRexData.Advertisings = TeltaRexData.Advertisings.Where(a => a.Status && a.Items.Any() && ((a.StartDate.Equals(new DateTime(1900, 1, 1, 0, 0, 0)) && a.EndDate.Equals(new DateTime(1900, 1, 1, 0, 0, 0))) || (a.EndDate > DateTime.Now.Date && !a.EndDate.Equals(new DateTime(1900, 1, 1, 0, 0, 0)) && a.StartDate <= DateTime.Now.Date))).ToList();

            return true;
        }

        /// <summary>
        /// Chooses insert or update from ID alone; after a successful Add, ID is set, so a second
        /// call updates the same row.
        /// </summary>
        public bool AddUpdate()
        {
            if (ID == 0)
            {
                return Add();
            }

            return Update();
        }

        public bool Add()
        {
            // A blank or whitespace-only name is replaced by a fixed default before saving.
            // Assigning the property raises change events for Name and SpecialName even when the
            // value stays the same.
            Name = string.IsNullOrWhiteSpace(Name) ? "Новая реклама" : Name;

            if (!InsertBase())
            {
                AppLogs.MessageLog(Lang.НеУдалосьДобавитьЗаписьОРекламеВБазуДанных, ELogStatus.Warning, true);
                return false;
            }

            // The shared list gains the campaign only after the insert succeeded and ID holds the
            // new identity; a failure leaves the list unchanged.
            TeltaRexData.Advertisings.Add(this);

            ApplicationLog.Add(Lang.СозданаНоваяРеклама, Name);

            return true;
        }

        public bool Update()
        {
            // Same default-name rule as Add, so a name cleared while editing is never written as
            // blank.
            Name = string.IsNullOrWhiteSpace(Name) ? "Новая реклама" : Name;

            if (!UpdateBase())
            {
                AppLogs.MessageLog(Lang.НеУдалосьОбновитьДанныеОРекламеВБазеДанных, ELogStatus.Warning, true);
                return false;
            }

            // Only the database row and the log change here; TeltaRexData.Advertisings is not
            // touched.
            ApplicationLog.Add(Lang.РедакцияДанныхРекламы, Name);

            return true;
        }

        public bool Remove()
        {
            // RemoveBase has already logged the exception on failure, so no extra warning is shown
            // here.
            if (!RemoveBase())
                return false;

            // SpecialName is read after the delete and is built from this instance's values in
            // memory.
            ApplicationLog.Add(Lang.УдаленаРекламнаяКомпания, SpecialName);

            return true;
        }

        #endregion

        #region Event Handlers

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        #endregion

        #region Database Methods

        private static bool GetAllBase(int objectId)
        {
            try
            {
                var sqlQuery = objectId == 0
                    ? "SELECT [ID], [Name], [ObjectID], [StartDate], [EndDate], [Status] FROM [Advertisings]"
                    : "SELECT [ID], [Name], [ObjectID], [StartDate], [EndDate], [Status] FROM [Advertisings] WHERE [ObjectID] = 0 OR [ObjectID] = @ObjectID";

                using (var currentConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    currentConnection.Open();

                    var sqlCommand = new SqlCommand(sqlQuery, currentConnection);
                    // The parameter is added for both queries; the unfiltered query does not
                    // reference it.
                    sqlCommand.Parameters.AddWithValue("ObjectID", objectId);

                    var reader = sqlCommand.ExecuteReader();

                    // Clearing only after the query has run means a failed open or query leaves
                    // the previous list intact; a query with no rows leaves it empty.
                    TeltaRexData.Advertisings.Clear();

                    // An empty result returns true with the shared list already cleared.
                    if (!reader.HasRows)
                        return true;

                    while (reader.Read())
                    {
                        #region Parse Data

                        // Ordinals are looked up again for every row, although they are the same
                        // for all rows of this reader.
                        var id = reader.GetOrdinal("ID");
                        var name = reader.GetOrdinal("Name");
                        var objectid = reader.GetOrdinal("ObjectID");
                        var startdate = reader.GetOrdinal("StartDate");
                        var enddate = reader.GetOrdinal("EndDate");
                        var state = reader.GetOrdinal("Status");

                        var advertising = new Advertising
                        {
                            ID = reader.GetInt32(id),
                            Name = reader.GetString(name),
                            ObjectID = reader.GetInt32(objectid),
                            StartDate = reader.GetDateTime(startdate),
                            EndDate = reader.GetDateTime(enddate),
                            Status = reader.GetBoolean(state)
                        };

                        #endregion

                        // A campaign whose slides fail to load is skipped, while one with no
                        // slides is still added with an empty Items list.
                        if (!AdvertisingItem.Get(advertising.ID, out List<AdvertisingItem> items))
                            continue;

                        advertising.Items = items;

                        TeltaRexData.Advertisings.Add(advertising);
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                // Every failure, from opening the connection to reading rows, ends here and is
                // reported to the caller as false.
                AppLogs.MessageLog(ex, "Method [Advertising.GetAllBase]", ELogStatus.Information, false, true);
                return false;
            }
        }

        private bool InsertBase()
        {
            try
            {
                using (var currentConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    currentConnection.Open();

                    // The INSERT and the SELECT SCOPE_IDENTITY() run as one batch, so
                    // ExecuteScalar returns the identity created by this insert; Convert.ToInt32
                    // turns that numeric result into an int.
                    var sqlCommand = new SqlCommand("INSERT INTO [Advertisings] " +
                        "([Name], [ObjectID], [StartDate], [EndDate], [Status]) " +
                        "VALUES " +
                        "(@Name, @ObjectID, @StartDate, @EndDate, @Status) " +
                        "SELECT SCOPE_IDENTITY()", currentConnection);

                    sqlCommand.Parameters.AddWithValue("Name", Name);
                    sqlCommand.Parameters.AddWithValue("ObjectID", ObjectID);
                    sqlCommand.Parameters.AddWithValue("StartDate", StartDate);
                    sqlCommand.Parameters.AddWithValue("EndDate", EndDate);
                    sqlCommand.Parameters.AddWithValue("Status", Status);

                    ID = Convert.ToInt32(sqlCommand.ExecuteScalar());

                    // ID is overwritten before this check, so a non-positive result counts as
                    // failure and leaves that value in ID.
                    return ID > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Advertising.InsertBase]", ELogStatus.Information, false, true);
                return false;
            }
        }

        private bool UpdateBase()
        {
            try
            {
                using (var currentConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    currentConnection.Open();

                    var sqlCommand = new SqlCommand("UPDATE [Advertisings] SET " +
                        "[Name] = @Name, [ObjectID] = @ObjectID, [StartDate] = @StartDate, [EndDate] = @EndDate, [Status] = @Status " +
                        "WHERE [ID] = @ID", currentConnection);

                    sqlCommand.Parameters.AddWithValue("ID", ID);
                    sqlCommand.Parameters.AddWithValue("Name", Name);
                    sqlCommand.Parameters.AddWithValue("ObjectID", ObjectID);
                    sqlCommand.Parameters.AddWithValue("StartDate", StartDate);
                    sqlCommand.Parameters.AddWithValue("EndDate", EndDate);
                    sqlCommand.Parameters.AddWithValue("Status", Status);

                    // True only when a row with this ID exists; otherwise Update logs a warning
                    // and returns false.
                    return sqlCommand.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Advertising.UpdateBase]", ELogStatus.Information, false, true);
                return false;
            }
        }

        private bool RemoveBase()
        {
            try
            {
                using (var currentConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    currentConnection.Open();

                    var sqlCommand = new SqlCommand("DELETE FROM [dbo].[Advertisings] WHERE [ID] = @ID", currentConnection);
                    sqlCommand.Parameters.AddWithValue("ID", ID);
                    // The affected-row count is ignored, so deleting an ID that is not in the
                    // table still returns true; only an exception gives false.
                    sqlCommand.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Advertising.RemoveBase]", ELogStatus.Information, false, true);
                return false;
            }
        }

        #endregion
    }
}
