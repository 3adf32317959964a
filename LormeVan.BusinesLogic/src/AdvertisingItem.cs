/*
 * Models one slide of a campaign, stored as a row of the AdvertisingItems table. A slide holds
 * text, a font description, a binary payload with a type byte, display settings, a sort key and an
 * optional linked good, whose price is looked up for a price group. Get loads all slides of one
 * campaign through GetBase and orders them by Sort; Advertising's loader calls it once per
 * campaign. Saving follows the campaign pattern: AddUpdate chooses insert or update by ID, each
 * database method opens its own connection and runs a parameterized command, and exceptions become
 * a logged false. A null payload is written as one byte, which IsEmptyData recognises when the
 * slide is read back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using LormeVan.Resources;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Only Text and Status raise PropertyChanged; the other setters change values without
    /// notifying bindings.
    /// </summary>
    public class AdvertisingItem : INotifyPropertyChanged
    {
        #region Fields

        private string text = string.Empty;
        private bool status = true;
        /// <summary>
        /// Fallback font description; the FontText getter returns it whenever the stored value is
        /// blank.
        /// </summary>
        private string fontText = "Century Gothic; 20,25pt; style=Bold";

        #endregion

        #region Properties

        public int ID { get; set; }

        /// <summary>
        /// Set through the one-argument constructor for new slides; UpdateBase does not write this
        /// column, so it keeps the value from the insert.
        /// </summary>
        public int AdvertisingID { get; set; }

        /// <summary>
        /// 0 means no good is linked; Good, GoodName and Price then return null or empty text
        /// without any lookup.
        /// </summary>
        public int GoodID { get; set; }

        /// <summary>
        /// Price group used by Price when nothing else is assigned; GetBase overwrites it with the
        /// stored value.
        /// </summary>
        public int PriceGroupID { get; set; } = 2;

        public string Text
        {
            get => text;
            set
            {
                text = value;
                RaisePropertyChanged(nameof(Text));
            }
        }

        /// <summary>
        /// Never returns blank text: a null, empty or whitespace value, whether set in code or read
        /// from the database, reads back as the default description.
        /// </summary>
        public string FontText
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(fontText))
                    return fontText;

                return "Century Gothic; 20,25pt; style=Bold";
            }
            set => fontText = value;
        }

        /// <summary>
        /// Only 0 marks Data as a picture that Image decodes; any other value makes Image return
        /// null.
        /// </summary>
        public byte TypeData { get; set; }

        /// <summary>
        /// After GetBase this is always an array, because the column is copied into a MemoryStream
        /// and ToArray never returns null.
        /// </summary>
        public byte[] Data { get; set; }

        public byte DisplayMode { get; set; }

        public DateTime StartDate { get; set; } = new DateTime(1900, 1, 1, 0, 0, 0);

        /// <summary>
        /// Defaults to the last second of the day, unlike Advertising, whose default EndDate is
        /// midnight.
        /// </summary>
        public DateTime EndDate { get; set; } = new DateTime(1900, 1, 1, 23, 59, 59);

        /// <summary>
        /// Ascending key for the slide order in Get; as a byte it ranges from 0 to 255.
        /// </summary>
        public byte Sort { get; set; }

        public bool Status
        {
            get => status;
            set
            {
                status = value;
                RaisePropertyChanged(nameof(Status));
            }
        }

        public Bitmap Image
        {
            get
            {
                // Empty payloads and non-image types give null. Each read decodes Data again and
                // returns a new Bitmap that is not cached.
                if (IsEmptyData || TypeData != 0)
                    return null;

                // The decoded bitmap is copied before its source stream is disposed, so the
                // returned image does not depend on that stream.
                using (var ms = new MemoryStream(Data))
                using (var decoded = new Bitmap(ms))
                {
                    return new Bitmap(decoded);
                }
            }
        }

        /// <summary>
        /// A length of 1 counts as empty because InsertBase and UpdateBase write a one-byte array
        /// in place of null; a zero-length array is not treated as empty.
        /// </summary>
        public bool IsEmptyData => Data == null || Data?.Length == 1;

        public Good_v3 Good
        {
            get
            {
                if (GoodID == 0)
                    return null;

                // Good_v3.Get is called on every read, and a failed lookup gives null just like an
                // unlinked slide.
                if (!Good_v3.Get(GoodID, out Good_v3 good))
                    return null;

                return good;
            }
        }

        public string Price
        {
            get
            {
                if (GoodID == 0)
                    return string.Empty;

                // The tuple-keyed PriceIndex is checked first; the Prices list is scanned only
                // when it has no entry for this good and price group.
                if (TeltaRexData.PriceIndex.ContainsKey((GoodID, PriceGroupID)))
                {
                    var retPrice = TeltaRexData.PriceIndex[(GoodID, PriceGroupID)];
                    // A zero price shows as empty text; any other price is formatted with "C2",
                    // meaning the current culture's currency format with two decimals.
                    return retPrice == 0 ? string.Empty : retPrice.ToString("C2");
                }

                //  Цена

                var price = TeltaRexData.Prices.FirstOrDefault(p => p.PriceGroupID == PriceGroupID && p.GoodID == GoodID);

                return price == null || price.Price == 0 ? string.Empty : price.Price.ToString("C2");
            }
        }

        /// <summary>
        /// Reading GoodName evaluates Good twice, so Good_v3.Get runs twice for a linked good.
        /// </summary>
        public string GoodName => Good == null ? string.Empty : Good.DisplayName;

        #endregion

        #region Constructor

        public AdvertisingItem()
        {

        }

        /// <summary>
        /// Used for new slides so that InsertBase writes the owning campaign's ID.
        /// </summary>
        public AdvertisingItem(int advertisingId) => AdvertisingID = advertisingId;

        #endregion

        #region Methods

        public static bool Get(int advertisingId, out List<AdvertisingItem> items)
        {
            items = new List<AdvertisingItem>();

            // On failure, items is the empty list created above and the result is false, which
            // makes Advertising's loader skip the campaign.
            if (!GetBase(advertisingId, items))
                return false;

            // OrderBy is stable, so slides with equal Sort keep the order in which the reader
            // returned them.
            items = items.OrderBy(s => s.Sort).ToList();

            return true;
        }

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
            // Unlike Advertising.Add, no default text is applied, and the slide is not added to
            // any campaign's Items here.
            if (!InsertBase())
            {
                AppLogs.MessageLog(Lang.НеУдалосьДобавитьСлайдДляРекламнойКомпанииВБазу, ELogStatus.Warning, true);
                return false;
            }

            ApplicationLog.Add(Lang.СозданСлайдДляРекламнойКомпании);
            return true;
        }

        public bool Update()
        {
            if (!UpdateBase())
            {
                AppLogs.MessageLog(Lang.НеУдалосьОбновитьДанныеСлайдаВБазеДанных, ELogStatus.Warning, true);
                return false;
            }

            ApplicationLog.Add(Lang.РедакцияСлайдаРекламнойКомпании);
            return true;
        }

        public bool Remove()
        {
            if (!RemoveBase())
                return false;

            // GoodName is resolved after the row is deleted, looking the good up again to fill the
            // log entry.
            ApplicationLog.Add(Lang.УдалёнСлайдСТекстомИТоваром, Text, GoodName, GoodID);
            return true;
        }

        #endregion

        #region Event Handlers

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        #endregion

        #region Database Methods

        private static bool GetBase(int advertisingId, List<AdvertisingItem> items)
        {
            try
            {
                using (var currentConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    currentConnection.Open();

                    // Returns all slides of the campaign, whatever their Status or dates.
                    var sqlCommand = new SqlCommand("SELECT [ID], [AdvertisingID], [GoodID], [PriceGroupID], [Text], [FontText], [TypeData], [Data], [DisplayMode], [StartDate], [EndDate],   [Sort], [Status] FROM [dbo].[AdvertisingItems] WHERE [AdvertisingID] = @AdvertisingID", currentConnection);
                    sqlCommand.Parameters.AddWithValue("AdvertisingID", advertisingId);

                    var reader = sqlCommand.ExecuteReader();

                    // No rows gives true with items left empty.
                    if (!reader.HasRows)
                        return true;

                    while (reader.Read())
                    {
                        #region Parse Data

                        var id = reader.GetOrdinal("ID");
                        var advertisingid = reader.GetOrdinal("AdvertisingID");
                        var goodid = reader.GetOrdinal("GoodID");
                        var pricegroupid = reader.GetOrdinal("PriceGroupID");
                        var text = reader.GetOrdinal("Text");
                        var fonttext = reader.GetOrdinal("FontText");
                        var typedata = reader.GetOrdinal("TypeData");
                        var data = reader.GetOrdinal("Data");
                        var displaymode = reader.GetOrdinal("DisplayMode");
                        var startdate= reader.GetOrdinal("StartDate");
                        var enddate = reader.GetOrdinal("EndDate");
                        var sort = reader.GetOrdinal("Sort");
                        var state = reader.GetOrdinal("Status");

                        // FontText goes through its setter, so a blank stored font reads back as
                        // the default description.
                        var item = new AdvertisingItem
                        {
                            ID = reader.GetInt32(id),
                            AdvertisingID = reader.GetInt32(advertisingid),
                            GoodID = reader.GetInt32(goodid),
                            PriceGroupID = reader.GetInt32(pricegroupid),
                            Text = reader.GetString(text),
                            FontText = reader.GetString(fonttext),
                            TypeData = reader.GetByte(typedata),
                            DisplayMode = reader.GetByte(displaymode),
                            StartDate = reader.GetDateTime(startdate),
                            EndDate = reader.GetDateTime(enddate),
                            Sort = reader.GetByte(sort),
                            Status = reader.GetBoolean(state)
                        };

                        // Copying the column stream into a byte array keeps Data usable after the
                        // reader and the connection are closed.
                        var stream = reader.GetStream(data);
                        using (var ms = new MemoryStream())
                        {
                            stream.CopyTo(ms);
                            item.Data = ms.ToArray();
                        }

                        #endregion

                        items.Add(item);
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [AdvertisingItem.GetBase]", ELogStatus.Information, false, true);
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

                    var sqlCommand = new SqlCommand("INSERT INTO [dbo].[AdvertisingItems] " +
                        "([AdvertisingID], [GoodID], [PriceGroupID], [Text], [FontText], [TypeData], [Data], [DisplayMode], [StartDate], [EndDate], [Sort], [Status]) " +
                        "VALUES (@AdvertisingID, @GoodID, @PriceGroupID, @Text, @FontText, @TypeData, @Data, @DisplayMode, @StartDate, @EndDate, @Sort, @Status) " +
                        "SELECT SCOPE_IDENTITY()", currentConnection);

                    sqlCommand.Parameters.AddWithValue("AdvertisingID", AdvertisingID);
                    sqlCommand.Parameters.AddWithValue("GoodID", GoodID);
                    sqlCommand.Parameters.AddWithValue("PriceGroupID", PriceGroupID);
                    sqlCommand.Parameters.AddWithValue("Text", Text);
                    sqlCommand.Parameters.AddWithValue("FontText", FontText);
                    sqlCommand.Parameters.AddWithValue("TypeData", TypeData);
                    // Uses the same one-byte substitute for a null payload as UpdateBase.
                    sqlCommand.Parameters.AddWithValue("Data", Data == null ? new byte[1] : Data);
                    sqlCommand.Parameters.AddWithValue("DisplayMode", DisplayMode);
                    sqlCommand.Parameters.AddWithValue("StartDate", StartDate);
                    sqlCommand.Parameters.AddWithValue("EndDate", EndDate);
                    sqlCommand.Parameters.AddWithValue("Sort", Sort);
                    sqlCommand.Parameters.AddWithValue("Status", Status);

                    // The identity from SCOPE_IDENTITY becomes ID, so a later AddUpdate goes to
                    // Update.
                    ID = Convert.ToInt32(sqlCommand.ExecuteScalar());

                    return ID > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [AdvertisingItem.InsertBase]", ELogStatus.Information, false, true);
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

                    // AdvertisingID is not in the SET list, so an update never moves a slide to
                    // another campaign.
                    var sqlCommand = new SqlCommand("UPDATE [dbo].[AdvertisingItems] SET " +
                        "[GoodID] = @GoodID, [PriceGroupID] = @PriceGroupID, [Text] = @Text, [FontText] = @FontText, [TypeData] = @TypeData, [Data] = @Data, [DisplayMode] = @DisplayMode, " +
                        "[StartDate] = @StartDate, [EndDate] = @EndDate, [Sort] = @Sort, " +
                        "[Status] = @Status " +
                        "WHERE [ID] = @ID", currentConnection);

                    sqlCommand.Parameters.AddWithValue("ID", ID);
                    sqlCommand.Parameters.AddWithValue("GoodID", GoodID);
                    sqlCommand.Parameters.AddWithValue("PriceGroupID", PriceGroupID);
                    sqlCommand.Parameters.AddWithValue("Text", Text);
                    sqlCommand.Parameters.AddWithValue("FontText", FontText);
                    sqlCommand.Parameters.AddWithValue("TypeData", TypeData);
                    // As in InsertBase, a null image is stored as a single zero byte, which
                    // IsEmptyData later treats as empty.
                    sqlCommand.Parameters.AddWithValue("Data", Data == null ? new byte[1] : Data);
                    sqlCommand.Parameters.AddWithValue("DisplayMode", DisplayMode);
                    sqlCommand.Parameters.AddWithValue("StartDate", StartDate);
                    sqlCommand.Parameters.AddWithValue("EndDate", EndDate);
                    sqlCommand.Parameters.AddWithValue("Sort", Sort);
                    sqlCommand.Parameters.AddWithValue("Status", Status);

                    // True only when a row with this ID was matched; otherwise Update logs a
                    // warning.
                    return sqlCommand.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [AdvertisingItem.UpdateBase]", ELogStatus.Information, false, true);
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

                    var sqlCommand = new SqlCommand("DELETE FROM [dbo].[AdvertisingItems] WHERE [ID] = @ID", currentConnection);
                    sqlCommand.Parameters.AddWithValue("ID", ID);
                    // As in Advertising.RemoveBase, the row count is ignored, so a missing ID
                    // still returns true.
                    sqlCommand.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [AdvertisingItem.RemoveBase]", ELogStatus.Information, false, true);
                return false;
            }
        }

        #endregion
    }
}
