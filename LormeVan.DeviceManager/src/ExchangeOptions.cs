/*
 * Holds the settings of one cash-register or terminal exchange and runs that exchange. All
 * settings live in one private struct, so BeginEdit can snapshot them by value, CancelEdit can
 * restore the snapshot and EndEdit can drop it. ExportData, ImportData and GetBasicData switch on
 * the stored register type and load what the handler needs into the shared dsGlobalData. They then
 * create the matching exchange class with this object as its settings and log any exception
 * instead of throwing it. Progress text goes out through SetResponse, which raises ChangeResponse.
 */
using System;
using System.Data;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using Newtonsoft.Json;

namespace LormeVan.DeviceManager
{
    public class ExchangeOptions : ICloneable
    {
        /// <summary>
        /// Raised synchronously on the calling thread by every SetResponse overload.
        /// </summary>
        public event ExchangeHandler ChangeResponse;

        /// <summary>
        /// Every public setting reads and writes this struct, so copying it copies the whole
        /// configuration.
        /// </summary>
        private ExchangeOptionsStruct currentData;
        public delegate void ExchangeHandler(object sender, DevicesEventArgs e);

        public string Response { get; private set; }
        /// <summary>
        /// Only this overload stores the text in Response; it notifies with code 0 and does not
        /// log.
        /// </summary>
        public void SetResponse(string response)
        {
            this.Response = response;
            ChangeResponse?.Invoke(this, new DevicesEventArgs(response, 0));
        }

        /// <summary>
        /// Logs and raises the event without storing the text, and returns whatever IsResult a
        /// subscriber leaves on the event arguments.
        /// </summary>
        /// <summary>Вопрос пользователю: окно обмена (FExchangeEdit) отвечает на него Да/Нет.</summary>
        public bool SetResponse(string response, EResultMessBox question) => SetResponse(response, (int)question);

        /// <summary>
        /// With no subscriber, IsResult keeps whatever value DevicesEventArgs gives it when
        /// constructed.
        /// </summary>
        public bool SetResponse(string response, int responseCode)
        {
            AppLogs.MessageLog(response, ELogStatus.Information, false);
            DevicesEventArgs DevEventArgs = new DevicesEventArgs(response, responseCode);
            ChangeResponse?.Invoke(this, DevEventArgs);
            return DevEventArgs.IsResult;
        }

        /// <summary>
        /// Snapshot taken by BeginEdit; it means something only while inTxn is true.
        /// </summary>
        private ExchangeOptionsStruct backupData;
        private bool inTxn = false;

        /// <summary>
        /// Defaults: a fresh GUID, the ATOLEXCEL type, Active status, empty text settings, both
        /// period ends set to the moment of creation, object 1 and partner 0.
        /// </summary>
        public ExchangeOptions()
        {
            currentData = new ExchangeOptionsStruct();
            currentData.guid = Guid.NewGuid().ToString();
            currentData.typeExchangeDevice = (int)EExchangeDevice.ATOLEXCEL;
            currentData.name = string.Empty;
            currentData.apiKey = string.Empty;
            currentData.url = string.Empty;
            currentData.goodsGroups = string.Empty;
            currentData.pathExchange = string.Empty;
            currentData.status = (int)EStatus.Active;
            currentData.periodStart = DateTime.Now;
            currentData.periodEnd = DateTime.Now;
            currentData.objectID = 1;
            currentData.partnerID = 0;
        }

        /// <summary>
        /// The struct holds only value types and immutable strings, so an assignment yields a fully
        /// independent copy, and the edit snapshot relies on that.
        /// </summary>
        private struct ExchangeOptionsStruct
        {
            internal string guid;
            internal int typeExchangeDevice;
            internal string name;
            internal string apiKey;
            internal string url;
            internal string goodsGroups;
            internal string pathExchange;
            internal int objectID;
            internal int partnerID;
            internal int status;
            internal DateTime periodStart;
            internal DateTime periodEnd;
        }

        public string GUID { get => currentData.guid; set => currentData.guid = value; }
        public int TypeExchangeDevice { get => currentData.typeExchangeDevice; set=>currentData.typeExchangeDevice=value; }
        /// <summary>
        /// The cast is unchecked: an int with no matching EExchangeDevice member still converts and
        /// lands in the default branches below.
        /// </summary>
        public EExchangeDevice ExchangeDevice => (EExchangeDevice)this.TypeExchangeDevice;
        public string Name { get => currentData.name; set => currentData.name = value; }
        /// <summary>
        /// Newtonsoft leaves ApiKey out of the JSON when it is null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ApiKey { get => currentData.apiKey; set => currentData.apiKey = value; }
        public string GoodsGroups { get => currentData.goodsGroups; set => currentData.goodsGroups = value; }
        public string PathExchange { get => currentData.pathExchange; set => currentData.pathExchange = value; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int ObjectID { get => currentData.objectID; set => currentData.objectID = value; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int PartnerID { get=>currentData.partnerID; set=>currentData.partnerID=value; }
        public int Status { get => currentData.status; set => currentData.status = value; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime PeriodStart { get => currentData.periodStart; set => currentData.periodStart = value; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime PeriodEnd { get => currentData.periodEnd; set => currentData.periodEnd = value; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Url{ get => currentData.url; set => currentData.url = value; }

        /// <summary>
        /// Calls made while an edit is already open keep the first snapshot. MemberwiseClone copies
        /// the struct by value, so later property changes do not reach backupData.
        /// </summary>
        public void BeginEdit()
        {
            if (!inTxn)
            {
                ExchangeOptions clone = (ExchangeOptions)Clone();
                this.backupData = clone.currentData;
                this.inTxn = true;
            }
        }
        /// <summary>
        /// Restores every setting to the BeginEdit snapshot; with no open edit it does nothing.
        /// </summary>
        public void CancelEdit()
        {
            if (this.inTxn)
            {
                this.currentData = this.backupData;
                this.inTxn = false;
            }
        }
        /// <summary>
        /// Keeps the current settings and clears the snapshot; with no open edit it does nothing.
        /// </summary>
        public void EndEdit()
        {
            if (this.inTxn)
            {
                this.backupData = new ExchangeOptionsStruct();
                this.inTxn = false;
            }
        }

        /// <summary>
        /// Runs the export for the configured register type. Returns false only when the handler
        /// reports failure or an exception is caught; PORT and unknown types always
        /// return true.
        /// </summary>
        public bool ExportData(DataSet dsGlobalData)
        {
            try
            {
                bool bRes = false;
                BindingSource bsGoods, bsDevices, bsProperties;

                switch (ExchangeDevice)
                {
                    // The Loyverse handler queries the database itself, so this branch loads no
                    // goods and sets no row filter. Value is read at once, so the handler already
                    // exists when IsValueCreated is checked.
                    case EExchangeDevice.LOYVERSEPOS:
                        Lazy<ExchangeLoyversePOS> LoyversePOS = new Lazy<ExchangeLoyversePOS>(() => new ExchangeLoyversePOS(this, dsGlobalData));
                        bRes = LoyversePOS.Value.ExportGoods();
                        if (LoyversePOS.IsValueCreated) LoyversePOS.Value.Dispose();
                        return bRes;

                    // Filters through its own BindingSource rather than the table's DefaultView.
                    // GoodsGroups goes in unchanged, so "3,5" gives GroupID IN (3,5), and a blank
                    // value means no filter.
                    case EExchangeDevice.PORT:
                        Good_v2.GetGoods(dsGlobalData, this.ObjectID, (int)EPriceGroup.Retail);
                        bsGoods = new BindingSource
                        {
                            DataSource = dsGlobalData.Tables[ECodeDataType.Goods.ToString()],
                            Filter = string.IsNullOrWhiteSpace(GoodsGroups)? string.Empty: "GroupID IN (" + GoodsGroups + ")"
                        };

                        bsDevices = new BindingSource
                        {
                            DataSource = Devices.GetDevices,
                        };

                        bsProperties = new BindingSource
                        {
                            DataSource = Good_v2.GetAllProperties(),
                            Sort = "GoodID"
                        };
                        Devices.ProgrammingDevice(bsGoods, bsDevices, bsProperties);
                        break;

                    case EExchangeDevice.ATOLEXCEL:
                        Good_v2.GetGoods(dsGlobalData, this.ObjectID, (int)EPriceGroup.Retail);
                        // This filter stays on the shared Goods table's DefaultView after the
                        // export returns; the ATOLEXCEL import clears it before use.
                        dsGlobalData.Tables[ECodeDataType.Goods.ToString()].DefaultView.RowFilter = string.IsNullOrWhiteSpace(GoodsGroups) ? string.Empty : "GroupID IN (" + GoodsGroups + ")";
                        using (ExchangeAtolExcel ATOLExcel = new ExchangeAtolExcel(this, dsGlobalData))
                        {
                            // The using block disposes the handler after its result is returned.
                            return ATOLExcel.ExportGoods();
                        }

                    case EExchangeDevice.EVOTOR:
                        // The status text is raised before the goods load so listeners see it
                        // during the wait.
                        SetResponse("Состояние: загрузка справочников");
                        Good_v2.GetGoods(dsGlobalData, ObjectID, (int)EPriceGroup.Retail);
                        dsGlobalData.Tables[ECodeDataType.Goods.ToString()].DefaultView.RowFilter = string.IsNullOrWhiteSpace(GoodsGroups)? string.Empty : "GroupID IN (" + GoodsGroups + ")";
                        Lazy<ExchangeEvotorCloud> EvotorCloud = new Lazy<ExchangeEvotorCloud>(() => new ExchangeEvotorCloud(this, dsGlobalData));
                        bRes = EvotorCloud.Value.ExportData();
                        if (EvotorCloud.IsValueCreated) EvotorCloud.Value.Dispose();
                        return bRes;

                    case EExchangeDevice.MINIDAYSRN:
                        SetResponse("Состояние: загрузка справочников");
                        Good_v2.GetGoods(dsGlobalData, ObjectID, (int)EPriceGroup.Retail);
                        dsGlobalData.Tables[ECodeDataType.Goods.ToString()].DefaultView.RowFilter = string.IsNullOrWhiteSpace(GoodsGroups) ? string.Empty : "GroupID IN (" + GoodsGroups + ")";
                        Lazy<ExchangeMobileSMARTS> MobileSMARTS = new Lazy<ExchangeMobileSMARTS>(() => new ExchangeMobileSMARTS(this, dsGlobalData));
                        // The handler result is returned to the caller for this
                        // type.
                        bRes = MobileSMARTS.Value.ExportData();
                        if (MobileSMARTS.IsValueCreated) MobileSMARTS.Value.Dispose();
                        return bRes;

                    default:
                        break;
                }
                // Reached by PORT and by types that match no case.
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Метод [ExchangeOptions.ExportData]", ELogStatus.Information, showMessage: false, writeLogFile: true);
                return false;
            }
        }

        /// <summary>
        /// Errors are logged and swallowed, so callers get no sign of failure. Each branch loads
        /// what its handler reads from dsGlobalData before creating the handler.
        /// </summary>
        public void ImportData(DataSet dsGlobalData)
        {
            try
            {
                switch (ExchangeDevice)
                {
                    // Nothing is preloaded here, because ExchangeLoyversePOS.ImportData opens its
                    // own file dialog and loads goods for the exchange object itself.
                    case EExchangeDevice.LOYVERSEPOS:
                        Lazy<ExchangeLoyversePOS> LoyversePOS = new Lazy<ExchangeLoyversePOS>(() => new ExchangeLoyversePOS(this, dsGlobalData));
                        LoyversePOS.Value.ImportData();
                        if (LoyversePOS.IsValueCreated) LoyversePOS.Value.Dispose();
                        break;

                    case EExchangeDevice.PORT:
                        SetResponse("Состояние: загрузка справочников");
                        Good_v2.GetGoods(dsGlobalData, ObjectID, (int)EPriceGroup.Retail);
                        Object_v2.GetObjects(dsGlobalData);
                        PORT_v2.ImportDataDevices(this, dsGlobalData);
                        break;

                    case EExchangeDevice.ATOLEXCEL:
                        Good_v2.GetGoods(dsGlobalData, this.ObjectID, (int)EPriceGroup.Retail);
                        Object_v2.GetObjects(dsGlobalData);
                        // Clears any goods filter left by an earlier export, so the import can
                        // match against all goods of the object.
                        dsGlobalData.Tables[ECodeDataType.Goods.ToString()].DefaultView.RowFilter = string.Empty;
                        using (ExchangeAtolExcel ATOLExcel = new ExchangeAtolExcel(this, dsGlobalData))
                        {
                            ATOLExcel.ImportData();
                        }
                        break;

                    case EExchangeDevice.EVOTOR:
                        Good_v2.GetGoods(dsGlobalData, ObjectID, (int)EPriceGroup.Retail);
                        Object_v2.GetObjects(dsGlobalData);
                        Lazy<ExchangeEvotorCloud> EvotorCloud = new Lazy<ExchangeEvotorCloud>(() => new ExchangeEvotorCloud(this, dsGlobalData));
                        EvotorCloud.Value.ImportData();
                        if (EvotorCloud.IsValueCreated) EvotorCloud.Value.Dispose();
                        break;

                    // Only the import knows this type; ExportData has no case for it and returns
                    // true.
                    case EExchangeDevice.UNICOAPTEKA:
                        SetResponse("Состояние: загрузка справочников");
                        Good_v2.GetGoods(dsGlobalData, this.ObjectID, (int)EPriceGroup.Retail);
                        Object_v2.GetObjects(dsGlobalData);
                        Lazy<ExchangeUnicoApteka> UnicoApteka = new Lazy<ExchangeUnicoApteka>(() => new ExchangeUnicoApteka(this, dsGlobalData));
                        UnicoApteka.Value.ImportData();
                        if (UnicoApteka.IsValueCreated) UnicoApteka.Value.Dispose();
                        break;

                    case EExchangeDevice.MINIDAYSRN:
                        SetResponse("Состояние: загрузка справочников");
                        Good_v2.GetGoods(dsGlobalData, ObjectID, (int)EPriceGroup.Retail);
                        // Unlike the other imports, the MINIDAYSRN import keeps the goods-group
                        // filter on the shared Goods view.
                        dsGlobalData.Tables[ECodeDataType.Goods.ToString()].DefaultView.RowFilter = string.IsNullOrWhiteSpace(GoodsGroups) ? string.Empty : "GroupID IN (" + GoodsGroups + ")";
                        Lazy<ExchangeMobileSMARTS> MobileSMARTS = new Lazy<ExchangeMobileSMARTS>(() => new ExchangeMobileSMARTS(this, dsGlobalData));
                        MobileSMARTS.Value.ImportData();
                        if (MobileSMARTS.IsValueCreated) MobileSMARTS.Value.Dispose();
                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Метод [ExchangeOptions.ImportData]", ELogStatus.Information, showMessage: false, writeLogFile: true);
            }
        }

        /// <summary>
        /// Only EVOTOR fetches anything, and its handler is created without the dataset. Other
        /// types return true, and exceptions return false.
        /// </summary>
        public bool GetBasicData(DataSet dsGlobalData)
        {
            try
            {
                switch (ExchangeDevice)
                {
                    case EExchangeDevice.EVOTOR:
                        Lazy<ExchangeEvotorCloud> EvotorCloud = new Lazy<ExchangeEvotorCloud>(() => new ExchangeEvotorCloud(this));
                        bool bRes = EvotorCloud.Value.GetBasicData();
                        if (EvotorCloud.IsValueCreated) EvotorCloud.Value.Dispose();
                        return bRes;

                    default:
                        return true;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Метод [ExchangeOptions.GetBasicData]", ELogStatus.Information, showMessage: false, writeLogFile: true);
                return false;
            }
        }
        /// <summary>
        /// Shallow copy: the struct and the flags are copied by value, and the clone starts with
        /// the same ChangeResponse subscribers as this object.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
