/*
 * Holds one device's settings as bindable properties and sends receipts, reports, cash movements,
 * scale uploads and bank-terminal payments to the driver class that matches the stored model
 * number. Settings move between these properties and a DataRowView of the shared bsDevices
 * BindingSource: AddUpdateDevice writes a row, and GetDevice reads one, with FindDevice
 * positioning the source first. The per-model methods read the properties, so GetDevice or direct
 * assignment must run before them. FiscalPrint drives a whole sale: RequestFP filters bsDevices,
 * charges the bank terminal through RequestPOS, prints the slip and the receipt, then confirms or
 * cancels the terminal transaction. Many methods overwrite bsDevices.Filter and leave it set, and
 * progress text goes out through SetResponse and the ChangeResponse event.
 */
using ESCPOS_NET.Utilities;
using LormeVan.BusinesLogic;
using Newtonsoft.Json;
using RestSharp;
using static LormeVan.DeviceManager.Scripts;
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace LormeVan.DeviceManager
{
    public partial class Devices_v2: INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for IPPort. It may hold null or whitespace, which the getter hides from
        /// callers.
        /// </summary>
        private string ipPort;
        /// <summary>
        /// Backing field for PrintType. The setter compares against it, so assigning the same value
        /// raises no notification.
        /// </summary>
        private int printType;

        /// <summary>
        /// Standard INotifyPropertyChanged event. Only IPPort and PrintType raise it, so binding to
        /// the other properties does not refresh on change.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills propertyName with the calling member's name when the argument is
        /// omitted. The setters here pass the name explicitly anyway.
        /// </summary>
        protected void RaisePropertyChanged([CallerMemberName] string propertyName = "")
        {
            // The null-conditional invoke makes this a no-op when nothing is subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary> Ответ взаимодействия с драйвером ККМ и фискальным регистратором. </summary>
        public event DevicesHandler ChangeResponse;

        /// <summary>
        /// Keeps the last response text out of XML serialization of the device settings, because it
        /// is runtime state and not configuration.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Response { get; private set; }

        /// <summary> Событие изменения ответа. </summary>
        /// <param name="response"> Новый ответ. </param>
        public void SetResponse(string response)
        {
            // Stored before the event fires, so handlers that read Response see the new text
            // rather than the previous one.
            Response = response;
            // The one-argument overload always reports code 0 to handlers.
            ChangeResponse?.Invoke(this, new DevicesEventArgs(response, 0));
        }

        /// <summary> Событие изменения ответа. </summary>
        /// <param name="response"> Новый ответ. </param>
        /// <param name="responseCode"> Код ответа </param>
        /// <returns> True - если обработан хотябы один потребитель события </returns>
        public bool SetResponse(string response, int responseCode)
        {
            // Unlike the one-argument overload, this one leaves the Response property unchanged
            // and only raises the event with the given code.
            DevicesEventArgs e = new DevicesEventArgs(response, responseCode);
            ChangeResponse?.Invoke(this, e);
            // IsResult is whatever handlers set on this shared args object. With no subscriber the
            // caller gets the args' own initial value back.
            return e.IsResult;
        }

        /// <summary>
        /// Each new instance gets a fresh GUID string. GetDevice overwrites it when a stored row is
        /// loaded, and AddUpdateDevice writes it into the GUID column.
        /// </summary>
        public string GUID { get; set; } = Guid.NewGuid().ToString();
        public string Name { get; set; } = string.Empty;
        public string ID { get; set; }
        /// <summary>
        /// Model defaults to Port until GetDevice reads DeviceType. The same int is cast to
        /// EModelDevice, EModelScale or compared with EModelDevicePOS depending on the method.
        /// </summary>
        public int Model { get; set; } = (int)EModelDevice.Port;
        /// <summary>
        /// The getter turns null, empty or whitespace into string.Empty, so "  " reads back as ""
        /// and drivers never receive null. The setter notifies on every assignment, even one that
        /// repeats the current value.
        /// </summary>
        public string IPPort { get { return string.IsNullOrWhiteSpace(ipPort) ? string.Empty : ipPort; } set { ipPort = value; RaisePropertyChanged("IPPort"); } }
        public string Login { get; set; } = string.Empty;
        public string Password { get; set; } = string.Empty;

        /// <summary> Тип ризографии для принтера. 1 - чековой, 2 - термо-, 3 - фискальный регистратор. </summary>
        public int PrintType 
        {
            get { return printType; }
            // An unchanged value returns before notifying, which keeps two-way bindings from
            // re-raising PrintType in a loop.
            set { if (printType == value) return; printType = value; RaisePropertyChanged("PrintType"); }
        }

        public string COM { get; set; }
        /// <summary>
        /// Default serial speed until a stored BaudRate column overrides it in GetDevice.
        /// </summary>
        public int BaudRate { get; set; } = 115200;
        public int TimeOut { get; set; }
        public int DepartmentPOS { get; set; }
        public string PosTerminalID { get; set; } = string.Empty;
        /// <summary>
        /// Written and read only for printer and scale rows. Scale rows tolerate a blank value,
        /// printer rows do not.
        /// </summary>
        public int ConnectType { get; set; }
        /// <summary>
        /// Default template key for new devices. PrintDeviceServiceDoc looks the template up by the
        /// Template column of the current bsDevices row, not by this property.
        /// </summary>
        public string Template { get; set; } = "ced0c1ff-79e8-46ac-aaf8-9d3d29570bc6";

        /// <summary> Здесь хранятся группы товаров, предназначенные для печати. 0 - все группы. </summary>
        public string PrintGroups { get; set; } = "0";
        /// <summary>
        /// Stored with printer rows only. Nothing in these methods orders devices by it.
        /// </summary>
        public int Priority { get; set; }
        public string SerialNumber { get; set; } = string.Empty;
        public string UserName { get; set; } = string.Empty;
        public string UserUniqueCode { get; set; } = string.Empty;

        /// <summary>
        /// Saved to the IsNotFiscalPrint column. RequestFP and GetTotalSumInFP select printer rows
        /// whose column equals the operation's own flag.
        /// </summary>
        public bool IsNotFiscalPrint { get; set; }

        /// <summary> Система налогообложения для АТОЛ ДТО </summary>
        public int TaxSystem { get; set; } = 6;
        /// <summary>
        /// Excluded from XML. AddUpdateDevice and GetDevice carry it through the GroupID column as
        /// an int, and it chooses which columns each of them handles.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public EDeviceType GroupID { get; set; }
        /// <summary>
        /// Stays 0 until a Scale row's PriceGroupID is read. A blank column also gives 0.
        /// </summary>
        public int PriceGroupID { get; set; } = 0;
        public bool IsUnloadDriver { get; set; }
        /// <summary>
        /// Defaults to true for new devices, but GetDevice turns an unparsable stored value into
        /// false.
        /// </summary>
        public bool IsControlReport { get; set; } = true;
        public bool IsElectronicReceipt { get; set; } = false;
        public bool IsCodeInPLU { get; set; } = false;
        public string CurrencyCode { get; set; } = string.Empty;
        /// <summary>
        /// Saved to the Status column. Every device search here filters on Status = true, so false
        /// hides the device from printing and terminal work.
        /// </summary>
        public bool Status { get; set; } = true;
        /// <summary>
        /// The shared device list is excluded from both XML and JSON serialization. It is working
        /// state, not a setting.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore, JsonIgnore]
        public BindingSource bsDevices;
        /// <summary>
        /// Set only by the constructors that take OperationData. RequestFP and RequestPOS read it,
        /// so an instance built from a BindingSource alone cannot use them.
        /// </summary>
        OperationData opData;
        /// <summary>
        /// Set by FiscalPrint and ServicePrintAsync. RequestFP reads dsDetails from this field
        /// rather than from a parameter.
        /// </summary>
        DataTemplate data;

        /// <summary> Список Моделей фискальных принтеров </summary>
        public DataTable ModelFP
        {
            get
            {
                // Each read builds a new table of ID and display-name pairs. Edits to a returned
                // table do not persist between reads.
                DataTable dt = new DataTable("TypesFP");
                dt.Columns.Add("ID", typeof(int));
                dt.Columns.Add("Name");
                // ID holds the EModelDevice value as an int, the same number AddUpdateDevice
                // stores in DeviceType.
                dt.Rows.Add(new object[] { (int)EModelDevice.Альфа_TK_Ф, "АЛЬФА-TK-Ф" });
                dt.Rows.Add(new object[] { (int)EModelDevice.ATOL_Web_Server, "АТОЛ (WEB-сервер)" });
                dt.Rows.Add(new object[] { (int)EModelDevice.ATOL_DTO_8, "АТОЛ ДТО 8" });
                dt.Rows.Add(new object[] { (int)EModelDevice.ATOL_DTO_10, "АТОЛ ДТО 10" });
                dt.Rows.Add(new object[] { (int)EModelDevice.Shtrih_Light, "Штрих драйвер" });
                dt.Rows.Add(new object[] { (int)EModelDevice.Port, "ПОРТ" });
                dt.Rows.Add(new object[] { (int)EModelDevice.Incotex, "Меркурий 119Ф" });
                dt.Rows.Add(new object[] { (int)EModelDevice.TP18KD, "Меркурий 115Ф/130Ф/180Ф/185Ф" });
                dt.Rows.Add(new object[] { (int)EModelDevice.Titan_A, "Титан-А" });
                dt.Rows.Add(new object[] { (int)EModelDevice.Viki_Print_57_ENG, "Вики Принт (Пирит)" });
                dt.Rows.Add(new object[] { (int)EModelDevice.Standart_57, "Стандартный принтер (57 мм)" });
                dt.Rows.Add(new object[] { (int)EModelDevice.Standart_80, "Стандартный принтер (80 мм)" });
                dt.Rows.Add(new object[] { (int)EModelDevice.Feliks_RMF, "Феликс-РМФ" });
                dt.Rows.Add(new object[] { (int)EModelDevice.Epson_ESCPOS, "Epson ESC/POS" });
                dt.Rows.Add(new object[] { (int)EModelDevice.Custom, "Фиктивная касса" });

                return dt;
            }
        }

        /// <summary> Список моделей весов </summary>
        public DataTable ModelScales
        {
            get
            {
                // Like ModelFP, each read builds a fresh table of ID and name pairs, here keyed by
                // EModelScale.
                DataTable dt = new DataTable("TypesScales");
                dt.Columns.Add("ID", typeof(int));
                dt.Columns.Add("Name");
                dt.Rows.Add(new object[] { (int)EModelScale.Fictitious, "Фиктивные весы" });
                dt.Rows.Add(new object[] { (int)EModelScale.CAS_AD, "CAS AD" });
                dt.Rows.Add(new object[] { (int)EModelScale.CasLP, "CAS LP 1.6" });
                dt.Rows.Add(new object[] { (int)EModelScale.Digi, "Digi SM-100" });
                dt.Rows.Add(new object[] { (int)EModelScale.MetlerToledoII_1_MARTA_DP, "Mettler Toledo Tiger (однострочные)" });
                dt.Rows.Add(new object[] { (int)EModelScale.MetlerToledoII_2, "Mettler Toledo Tiger (двухстрочные)" });
                dt.Rows.Add(new object[] { (int)EModelScale.MARTA, "АТОЛ MARTA" });
                dt.Rows.Add(new object[] { (int)EModelScale.SHTRIH_M, "ШТРИХ (POS2)" });
                dt.Rows.Add(new object[] { (int)EModelScale.Shtrih_PRINT, "ШТРИХ ПРИНТ" });
                dt.Rows.Add(new object[] { (int)EModelScale.MK_PROTOCOL_2, "МАССА-К МК (протокол #2)" });
                dt.Rows.Add(new object[] { (int)EModelScale.MK_PROTOCOL_1C, "МАССА-К МК (протокол 1С)" });
                dt.Rows.Add(new object[] { (int)EModelScale.Massa_K_VPM, "МАССА-К ВПМ" });
                dt.Rows.Add(new object[] { (int)EModelScale.Massa_R, "МАССА-К R" });
                dt.Rows.Add(new object[] { (int)EModelScale.MERCURY_315, "Меркурий 315" });

                return dt;
            }
        }

        /// <summary>
        /// Модели POS-терминалов таблицы устройств (Devices.GetModelPOS, FPOSEdit): первые четыре модели EPosModel.
        /// </summary>
        enum EModelDevicePOS
        {
            /// <summary>
            /// Each member takes its EPosModel value, so an int cast compares directly with the
            /// DeviceType column of Pos rows and with Model.
            /// </summary>
            FAKE_POS = EPosModel.Emulator,
            SBERBANK = EPosModel.Sberbank,
            ARCUS2 = EPosModel.Ingenico,
            DUALCONNECTOR = EPosModel.INPASv1,
        }

        #region Конструкторы

        /// <summary> Конструктор для обычных устройств </summary>
        /// <param name="bsDevices"> Доступные устройства </param>
        /// <param name="opData"> Вся информация о текущем документе </param>
        public Devices_v2(BindingSource bsDevices, OperationData opData)
        {
            // The caller's BindingSource is shared, not copied. Filters and the position set by
            // methods here stay visible to the caller afterwards.
            this.bsDevices = bsDevices;
            this.opData = opData;
        }

        /// <summary> Конструктор для сервисной печати </summary>
        public Devices_v2(OperationData opData)
        {
            this.opData = opData;
            // Wraps Devices.GetDevices in a new BindingSource for callers that have no device list
            // of their own.
            bsDevices = new BindingSource() { DataSource = Devices.GetDevices };
        }

        public Devices_v2(BindingSource bsDevices)
        {
            // opData stays null here, so FiscalPrint and RequestPOS cannot run on such an
            // instance. ServicePrintAsync uses this constructor for each printer.
            this.bsDevices = bsDevices;
        }

        #endregion
        #region Заполнение класса

        /// <summary> Добавление/Изменение устройства </summary>
        /// <param name="IsUpdate"> true - обновить запись </param>
        public void AddUpdateDevice(bool IsUpdate = false)
        {
            // An update edits the row under bsDevices.Current, so the source must already be
            // positioned, for example by FindDevice. Otherwise AddNew appends a row and makes it
            // current. Either way the cast needs DataRowView items.
            DataRowView row = IsUpdate ? (DataRowView)bsDevices.Current : (DataRowView)bsDevices.AddNew();

            // These four columns are written for every group. A GroupID the switch does not list,
            // such as DisplayClient, gets only these.
            row["GUID"] = GUID;
            row["Name"] = Name;
            row["GroupID"] = (int)GroupID;
            row["Status"] = Status;
            // Each device group writes only its own columns. Other columns keep their earlier
            // values on update, or their defaults on a new row.
            switch (GroupID)
            {
                case EDeviceType.FiscalPrinter:
                case EDeviceType.NotFiscalPrinter:
                    row["DeviceType"] = Model;
                    row["DeviceID"] = ID;
                    row["ConnectType"] = ConnectType;
                    row["PrintType"] = PrintType;
                    row["TaxSystem"] = TaxSystem;
                    row["IsNotFiscalPrint"] = IsNotFiscalPrint;
                    row["UserName"] = UserName;
                    row["UserUniqueCode"] = UserUniqueCode;
                    row["DepartmentPOS"] = DepartmentPOS;
                    row["Priority"] = Priority;
                    row["TimeOut"] = TimeOut;
                    row["COMNumber"] = COM;
                    row["BaudRate"] = BaudRate;
                    row["SerialNumber"] = SerialNumber;
                    row["IPPort"] = IPPort;
                    row["Login"] = Login;
                    row["Password"] = Password;
                    row["Template"] = Template;
                    row["PrintGroups"] = PrintGroups;
                    row["IsUnloadDriver"] = IsUnloadDriver;
                    row["IsElectronicReceipt"] = IsElectronicReceipt;
                    row["PosTerminalID"] = PosTerminalID;
                    break;
                case EDeviceType.Scale:
                    row["DeviceType"] = Model;
                    row["DeviceID"] = ID;
                    row["ConnectType"] = ConnectType;
                    row["COMNumber"] = COM;
                    row["BaudRate"] = BaudRate;
                    row["IPPort"] = IPPort;
                    row["PrintGroups"] = PrintGroups;
                    row["PriceGroupID"] = PriceGroupID;
                    row["CodeInPLU"] = IsCodeInPLU;
                    break;
                case EDeviceType.Pos:
                    // Pos rows store SerialNumber. RequestPOS matches it against a fiscal
                    // printer's PosTerminalID.
                    row["SerialNumber"] = SerialNumber;
                    row["IPPort"] = IPPort;
                    row["IsControlReport"] = IsControlReport;
                    break;
                case EDeviceType.Scanner:
                    row["DeviceID"] = ID;
                    row["DeviceType"] = Model;
                    row["COMNumber"] = COM;
                    row["BaudRate"] = BaudRate;
                    row["TimeOut"] = TimeOut;
                    break;
                // Utm rows store only the address and tax system here, although GetDevice reads
                // further columns for them.
                case EDeviceType.Utm:
                    row["IPPort"] = IPPort;
                    row["TaxSystem"] = TaxSystem;
                    break;
            }

            // EndEdit commits the pending row, so the DataTable holds it before the table is
            // handed back.
            bsDevices.EndEdit();
            // The cast needs DataSource to be a DataTable. Any other source type throws
            // InvalidCastException.
            Devices.GetDevices = (DataTable)bsDevices.DataSource;
        }

        /// <summary> Поиск устройства </summary>
        /// <param name="GUID"> GUID устройства </param>
        public void FindDevice(string GUID)
        {
            bsDevices.Sort = "GUID";
            // Removing the filter lets the search cover every row, including inactive devices
            // hidden by earlier Status filters.
            bsDevices.RemoveFilter();
            // Find returns the index of the first row whose GUID equals the argument, or -1 when
            // no row does.
            bsDevices.Position = bsDevices.Find("GUID", GUID);
            // Loads the properties from whatever row is current after the search.
            GetDevice();           
        }
        #endregion
        #region Достать устройство

        /// <summary> Достать данные выбранного устройства </summary>
        public void GetDevice()
        {
            // Reads from the current row. A DBNull cell makes the Convert.ToInt32 and bool.Parse
            // reads throw, while the TryParse-based fields fall back to 0 or false.
            DataRowView row = (DataRowView)bsDevices.Current;

            GUID = row["GUID"].ToString();
            Name = row["Name"].ToString();
            // GroupID goes through ToString and int.Parse, so an empty cell throws FormatException
            // before any other column is read.
            GroupID = (EDeviceType)int.Parse(row["GroupID"].ToString());
            Status = Convert.ToBoolean(row["Status"]);
            // Only the columns of the row's own group are read. Other properties keep their
            // earlier values, so an instance reused for another device can carry fields from the
            // previous one.
            switch (GroupID)
            {
                case EDeviceType.FiscalPrinter:
                case EDeviceType.NotFiscalPrinter:
                    Model = Convert.ToInt32(row["DeviceType"]);
                    ID = row["DeviceID"].ToString();
                    ConnectType = Convert.ToInt32(row["ConnectType"]);
                    PrintType = Convert.ToInt32(row["PrintType"]);
                    TaxSystem = Convert.ToInt32(row["TaxSystem"]);
                    // bool.Parse accepts "True" or "False" in any case. An empty cell throws here,
                    // whereas IsUnloadDriver below quietly becomes false.
                    IsNotFiscalPrint = bool.Parse(row["IsNotFiscalPrint"].ToString());
                    UserName = row["UserName"].ToString();
                    UserUniqueCode = row["UserUniqueCode"].ToString();
                    // An empty or non-numeric DepartmentPOS yields 0: "" gives 0 and "2" gives 2.
                    int.TryParse(row["DepartmentPOS"].ToString(), out int department);
                    DepartmentPOS = department;
                    Priority = Convert.ToInt32(row["Priority"]);
                    TimeOut = Convert.ToInt32(row["TimeOut"]);
                    COM = row["COMNumber"].ToString();
                    BaudRate = Convert.ToInt32(row["BaudRate"]);
                    SerialNumber = row["SerialNumber"].ToString();
                    IPPort = row["IPPort"].ToString();
                    Login = row["Login"].ToString();
                    Password = row["Password"].ToString();
                    Template = row["Template"].ToString();
                    PrintGroups = row["PrintGroups"].ToString();
                    // The TryParse result is discarded, so an unparsable value simply becomes
                    // false.
                    _ = bool.TryParse(row["IsUnloadDriver"].ToString(), out bool IsUnload);
                    IsUnloadDriver = IsUnload;
                    _ = bool.TryParse(row["IsElectronicReceipt"].ToString(), out bool IsElectronic);
                    IsElectronicReceipt = IsElectronic;
                    PosTerminalID = row["PosTerminalID"].ToString();
                    break;
                case EDeviceType.Scale:
                    Model = Convert.ToInt32(row["DeviceType"]);
                    ID = row["DeviceID"].ToString();
                    // Scales tolerate a blank ConnectType, which becomes 0. Printer rows use
                    // Convert.ToInt32 and would throw instead.
                    int.TryParse(row["ConnectType"].ToString(), out int confType);
                    ConnectType = confType;
                    COM = row["COMNumber"].ToString();
                    BaudRate = Convert.ToInt32(row["BaudRate"]);
                    IPPort = row["IPPort"].ToString();
                    PrintGroups = row["PrintGroups"].ToString();
                    // A blank PriceGroupID leaves 0, the same value as the property's default.
                    int.TryParse(row["PriceGroupID"].ToString(), out int IDPriceGroup);
                    PriceGroupID = IDPriceGroup;
                    bool.TryParse(row["CodeInPLU"].ToString(), out bool inPLU);
                    IsCodeInPLU = inPLU;
                    break;
                case EDeviceType.Pos:
                    Model = Convert.ToInt32(row["DeviceType"]);
                    SerialNumber = row["SerialNumber"].ToString();
                    IPPort = row["IPPort"].ToString();
                    // CurrencyCode for Pos rows feeds DualConnector in the instance-based terminal
                    // reports.
                    CurrencyCode = row["CurrencyCode"].ToString();
                    // An unparsable IsControlReport cell makes the flag false, even though new
                    // devices default to true.
                    _ = bool.TryParse(row["IsControlReport"].ToString(), out bool isControlReport);
                    IsControlReport = isControlReport;
                    break;
                case EDeviceType.Scanner:
                    Model = Convert.ToInt32(row["DeviceType"]);
                    COM = row["COMNumber"].ToString();
                    BaudRate = Convert.ToInt32(row["BaudRate"]);
                    TimeOut = Convert.ToInt32(row["TimeOut"]);
                    break;
                case EDeviceType.Utm:
                    IPPort = row["IPPort"].ToString();
                    TaxSystem = Convert.ToInt32(row["TaxSystem"]);
                    // FUTMEdit writes these columns too; UtmDevice (v3) carries them.
                    _ = bool.TryParse(row["UseUTMSale"].ToString(), out bool useUtmSale);
                    UseUTMSale = useUtmSale;
                    ObjectID = Convert.ToInt32(row["ObjectID"]);
                    VatGroupID = Convert.ToInt32(row["VatGroupID"]);
                    break;
                case EDeviceType.DisplayClient:
                    // The columns FDisplayClientEdit writes, under the names DisplayClientDevice (v3) reads.
                    Model = Convert.ToInt32(row["DeviceType"]);
                    ID = row["DeviceID"].ToString();
                    COM = row["COMNumber"].ToString();
                    BaudRate = Convert.ToInt32(row["BaudRate"]);
                    Advertising = row["Advertising"].ToString();
                    _ = bool.TryParse(row["IsLoadFont"].ToString(), out bool isLoadFont);
                    IsLoadFont = isLoadFont;
                    break;
            }
        }
        #endregion
        #region Версия асинхронных методов

        /// <summary> Снятие суточного отчёта по терминалу </summary>
        public async Task<bool> TerminalReportZAsync(DataTemplate data)
        {
            // The starting text is raised on the calling thread before the driver work moves to
            // the thread pool, so handlers see it first.
            SetResponse(data.Response);
            // Task.Run keeps the blocking driver call off the caller's thread. The bool result
            // passes through unchanged.
            return await Task.Run(() => TerminalReportZ_v2(data));
        }

        /// <summary> Снятие краткого отчета по терминалу </summary>
        public async Task<bool> TerminalReportXAsync(DataTemplate data)
        {
            SetResponse(data.Response);
            return await Task.Run(() => TerminalReportX_v2(data));
        }

        /// <summary> Печать X-отчета на фискальном регистраторе </summary>
        public async Task<bool> PrintDeviceXAsync(DataTemplate data)
        {
            SetResponse(data.Response);
            // Same pattern as the terminal wrappers: announce data.Response, then run the blocking
            // X report on the thread pool.
            return await Task.Run(() => PrintDeviceX(data));
        }

        /// <summary> Снятие полного отчета по терминалу </summary>
        public async Task<bool> TerminalControlReportAsync(DataTemplate data)
        {
            SetResponse(data.Response);
            return await Task.Run(() => TerminalControlReport_v2(data));
        }

        /// <summary> Печать Z-отчета на фискальном регистраторе </summary>
        public async Task<bool> PrintDeviceZAsync(DataTemplate data)
        {
            SetResponse(data.Response);
            return await Task.Run(() => PrintDeviceZ(data));
        }

        /// <summary> Внесение/выплата денежных средств </summary>
        public async Task<bool> MoneyInOutAsync(DataTemplate data)
        {
            SetResponse(data.Response);
            // Wraps MoneyInOut. Its internal catch already turns driver exceptions into false, so
            // the task completes normally.
            return await Task.Run(() => MoneyInOut(data));
        }

        /// <summary> Печать служебного документа </summary>
        public async Task<bool> PrintServiceDocAsync(DataTemplate data, string docName = "")
        {
            SetResponse(data.Response);
            // An empty docName prints with the device's own template and records a receipt; other
            // names print without recording.
            return await Task.Run(() => PrintDeviceServiceDoc(data, docName));
        }

        /// <summary> Выгрузка товаров в весы </summary>
        public async Task<bool> ProgrammingScaleAsync(DataTemplate data, BindingSource bsDictionary, BindingSource bsProperties, bool IsShowMessage = false)
        {
            SetResponse(data.Response);
            // IsShowMessage defaults to false here but to true in ProgrammingScale. data supplies
            // only the Response text, since the scale upload does not take it.
            return await Task.Run(() => ProgrammingScale(bsDictionary, bsProperties, IsShowMessage));
        }

        #endregion

        #region Методы печати

        /// <summary> Печать "X" отчета на фискальном регистраторе </summary>
        public bool PrintDeviceX(DataTemplate data)
        {
            // Holds the driver's result so it can be returned after the using block has disposed
            // the driver.
            bool isPrintX = false;
            // Stamps this device's name into data before the driver runs.
            data.FiscalPrinterName = Name;
            // The device-level user replaces the operator set by ReceiptDataCollection only when
            // it is non-blank.
            if (!string.IsNullOrWhiteSpace(UserName)) data.User = UserName;
            if (!string.IsNullOrWhiteSpace(UserUniqueCode)) data.UserUCode = UserUniqueCode;
            // Model is stored as an int. The cast chooses the driver, and models without a case
            // fall to default.
            switch ((EModelDevice)Model)
            {
                case EModelDevice.Альфа_TK_Ф:
                    // Each driver is created per call inside using, so its Dispose runs even when
                    // the report ends early.
                    using (AlphaTK alpha = new AlphaTK(null, ref data, COM, BaudRate))
                    {
                        isPrintX = alpha.ReportX();
                    }
                    return isPrintX;
                case EModelDevice.ATOL_Web_Server:
                    using (ATOLWEB atolweb = new ATOLWEB(ref data, null, IPPort, ID, false))
                    {
                        isPrintX = atolweb.ReportX();
                    }
                    return isPrintX;
                case EModelDevice.ATOL_DTO_8:
                    // ATOL DTO drivers are used through static calls, leaving nothing to dispose.
                    isPrintX = ATOLDTO8.ReportX(ref data, ID);
                    return isPrintX;
                case EModelDevice.ATOL_DTO_10:
                    isPrintX = ATOLDTO10.ReportX(ref data);
                    return isPrintX;
                case EModelDevice.Titan_A:
                    using (TitanA titan = new TitanA(ref data, null, TimeOut, IPPort))
                    {
                        isPrintX = titan.ReportX();
                    }
                    return isPrintX;
                case EModelDevice.Port:
                    // PORT_v2 receives this instance, so it can read the device's own settings.
                    using (PORT_v2 port = new PORT_v2(null, data, this))
                    {
                        isPrintX = port.ReportX();
                    }
                    return isPrintX;
                case EModelDevice.Viki_Print_57_ENG:
                    // Returning inside using still disposes the driver before the value reaches
                    // the caller.
                    using (VikiPrint_v2 viki = new VikiPrint_v2(this, ref data))
                    {
                        return viki.ReportX();
                    }
                case EModelDevice.Shtrih_Light:
                    using (ShtrihM shtrih = new ShtrihM(null, ref data, ID, IsUnloadDriver))
                    {
                        isPrintX = shtrih.ReportX();
                    }
                    return isPrintX;
                case EModelDevice.Incotex:
                case EModelDevice.TP18KD:
                    // Incotex and TP18KD share one driver class. The enum name is passed as text,
                    // for example "TP18KD".
                    using (Incotex mercury = new Incotex(null, ref data, COM, "localhost", ((EModelDevice)Model).ToString(), SerialNumber, BaudRate, 50009))
                    {
                        isPrintX = mercury.ReportX();
                    }
                    return isPrintX;
                case EModelDevice.Feliks_RMF:
                    using (Feliks feliks = new Feliks(null, ref data, COM, BaudRate, TimeOut))
                    {
                        isPrintX = feliks.ReportX();
                    }
                    return isPrintX;
                case EModelDevice.Custom:
                    using (FakeDevice fake = new FakeDevice(data, null))
                    {
                        return fake.ReportX();
                    }
                // Models without an X report, such as Standart_57, Standart_80 and Epson_ESCPOS,
                // get a message in data.Response and false.
                default:
                    data.Response = "Данное устройство не поддерживает X отчёт.";
                    return false;
            }
        }

        /// <summary> Печать "Z" отчета на фискальном регистраторере </summary>
        public bool PrintDeviceZ(DataTemplate data)
        {           
            bool isPrintZ = false;
            data.FiscalPrinterName = Name;
            if (!string.IsNullOrWhiteSpace(UserName)) data.User = UserName;
            if (!string.IsNullOrWhiteSpace(UserUniqueCode)) data.UserUCode = UserUniqueCode;
            // Same dispatch as PrintDeviceX. Most drivers take a false flag on ReportZ, while
            // ATOLWEB, TitanA, Incotex and FakeDevice take none.
            switch ((EModelDevice)Model)
            {
                case EModelDevice.Альфа_TK_Ф:
                    using (AlphaTK alpha = new AlphaTK(null, ref data, COM, BaudRate))
                    {
                        isPrintZ = alpha.ReportZ(false);
                    }
                    return isPrintZ;
                case EModelDevice.ATOL_Web_Server:
                    using (ATOLWEB atolweb = new ATOLWEB(ref data, null, IPPort, ID, false))
                    {
                        isPrintZ = atolweb.ReportZ();
                    }
                    return isPrintZ;
                case EModelDevice.ATOL_DTO_8:
                    isPrintZ = ATOLDTO8.ReportZ(ref data, ID, false);
                    return isPrintZ;
                case EModelDevice.ATOL_DTO_10:
                    isPrintZ = ATOLDTO10.ReportZ(ref data, false);
                    return isPrintZ;
                case EModelDevice.Titan_A:
                    using (TitanA titan = new TitanA(ref data, null, TimeOut, IPPort))
                    {
                        isPrintZ = titan.ReportZ();
                    }
                    return isPrintZ;
                case EModelDevice.Port:
                    using (PORT_v2 port = new PORT_v2(null, data, this))
                    {
                        isPrintZ = port.ReportZ(false);
                    }
                    return isPrintZ;
                case EModelDevice.Viki_Print_57_ENG:
                    using (VikiPrint_v2 viki = new VikiPrint_v2(this, ref data))
                    {
                        return viki.ReportZ(false);
                    }
                case EModelDevice.Shtrih_Light:
                    using (ShtrihM shtrih = new ShtrihM(null, ref data, ID, IsUnloadDriver))
                    {
                        isPrintZ = shtrih.ReportZ(false);
                    }
                    return isPrintZ;
                case EModelDevice.Incotex:
                case EModelDevice.TP18KD:
                    using (Incotex mercury = new Incotex(null, ref data, COM, "localhost", ((EModelDevice)Model).ToString(), SerialNumber, BaudRate, 50009))
                    {
                        isPrintZ = mercury.ReportZ();
                    }
                    return isPrintZ;
                case EModelDevice.Feliks_RMF:
                    using (Feliks feliks = new Feliks(null, ref data, COM, BaudRate, TimeOut))
                    {
                        isPrintZ = feliks.ReportZ(false);
                    }
                    return isPrintZ;
                case EModelDevice.Custom:
                    using (FakeDevice fake = new FakeDevice(data, null))
                    {
                        return fake.ReportZ();
                    }
                default:
                    // Unsupported models report through data.Response and return false without
                    // throwing.
                    data.Response = "Данное устройство не поддерживает Z отчёт.";
                    return false;
            }
        }

        /// <summary> Операции внесения и выплаты из ккм В ККМ выполняется подтверждения фискального признака </summary>
        public bool MoneyInOut(DataTemplate data)
        {
            // Any exception from a driver is logged and turned into false. The X and Z methods
            // have no such catch, so their exceptions reach the caller.
            try
            {
                bool isMoneyInOut = false;
                data.FiscalPrinterName = Name;
                if (!string.IsNullOrWhiteSpace(UserName)) data.User = UserName;
                if (!string.IsNullOrWhiteSpace(UserUniqueCode)) data.UserUCode = UserUniqueCode;
                // Dispatch mirrors the report methods. Each model has its own case below, so any
                // change must be repeated per model.
                switch ((EModelDevice)Model)
                {
                    case EModelDevice.Альфа_TK_Ф:
                        using (AlphaTK alpha = new AlphaTK(null, ref data, COM, BaudRate))
                        {
                            isMoneyInOut = alpha.MoneyInOut(false);
                        }
                        return isMoneyInOut;
                    case EModelDevice.ATOL_Web_Server:
                        using (ATOLWEB atolweb = new ATOLWEB(ref data, null, IPPort, ID, false))
                        {
                            isMoneyInOut = atolweb.MoneyInOut();
                        }
                        return isMoneyInOut;
                    case EModelDevice.ATOL_DTO_8:
                        return isMoneyInOut;
                    case EModelDevice.ATOL_DTO_10:
                        isMoneyInOut = ATOLDTO10.MoneyInOut(ref data);
                        return isMoneyInOut;
                    case EModelDevice.Titan_A:
                        using (TitanA titan = new TitanA(ref data, null, TimeOut, IPPort))
                        {
                            isMoneyInOut = titan.MoneyInOut();
                        }
                        return isMoneyInOut;
                    case EModelDevice.Port:
                        using (PORT_v2 port = new PORT_v2(null, data, this))
                        {
                            isMoneyInOut = port.MoneyInOut();
                        }
                        return isMoneyInOut;
                    case EModelDevice.Viki_Print_57_ENG:
                        using (VikiPrint_v2 viki = new VikiPrint_v2(this, ref data))
                        {
                            return viki.MoneyInOut();
                        }
                    case EModelDevice.Shtrih_Light:
                        using (ShtrihM shtrih = new ShtrihM(null, ref data, ID, IsUnloadDriver))
                        {
                            isMoneyInOut = shtrih.MoneyInOut();
                        }
                        return isMoneyInOut;
                    case EModelDevice.Incotex:
                        using (Incotex mercury = new Incotex(null, ref data, COM, "localhost", ((EModelDevice)Model).ToString(), SerialNumber, BaudRate, 50009))
                        {
                            isMoneyInOut = mercury.MoneyInOut();
                        }
                        data = null;
                        return isMoneyInOut;
                    case EModelDevice.TP18KD:
                        // TP18KD only logs that cash movements are unsupported and returns true,
                        // so the caller carries on as after a success.
                        AppLogs.MessageLog("Данное устройство не поддерживает внесение/выплату.", ELogStatus.Information, true);
                        return true;
                    case EModelDevice.Feliks_RMF:
                        using (Feliks feliks = new Feliks(null, ref data, COM, BaudRate, TimeOut))
                        {
                            isMoneyInOut = feliks.MoneyInOut();
                        }
                        return isMoneyInOut;
                    case EModelDevice.Custom:
                        using (FakeDevice fake = new FakeDevice(data, null))
                        {
                            return fake.MoneyInOut();
                        }
                    default:
                        // Models not covered, such as the standard printers, set the message and
                        // return false.
                        data.Response = "Данное устройство не поддерживает внесение/выплату.";
                        return false;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged under this method's name, and the caller gets false.
                AppLogs.MessageLog(ex, "Метод [Devices_v2.MoneyInOut]", ELogStatus.Information, false, true);
                return false;
            }
        }

        /// <summary> Печать служебного документа </summary>
        /// <param name="DocName"> Имя печатного документа </param>
        private bool PrintDeviceServiceDoc(DataTemplate data, string DocName = "")
        {
            try
            {
                bool isPrintServiceDoc = false;
                // Only the user fields are stamped here; FiscalPrinterName is left as data already
                // carries it.
                if (!string.IsNullOrWhiteSpace(UserName)) data.User = UserName;
                if (!string.IsNullOrWhiteSpace(UserUniqueCode)) data.UserUCode = UserUniqueCode;

                TemplateReceipt template = null;
                // An empty DocName selects the template whose Guid matches the Template column of
                // bsDevices.Current, not the Template property, so bsDevices must be positioned on
                // this device, as FindDevice does.
                if (DocName == string.Empty)
                {
                    // The loop stops at the first Guid match. With no match, template stays null
                    // and the check below fails.
                    foreach (DataRow row in DeviceTemplate.RecordJson.Rows)
                        if (((DataRowView)bsDevices.Current).Row["Template"].ToString() == row["Guid"].ToString())
                        { template = JsonConvert.DeserializeObject<TemplateReceipt>(row["Json"].ToString()); break; }
                }
                else if (DocName.Contains("Bank"))
                {
                    // Any DocName containing "Bank", such as the "Bank" passed for terminal slips,
                    // gets a built-in one-section template whose header line is the [BankSlip]
                    // placeholder.
                    string slip = "{\"Name\": \"Слип банка\",\"Guid\": \"bbd1668d - 03c3 - 4045 - 8a13 - 65ca027a202d\",\"Language\": 0,\"Header\": [{\"Number\": 0,\"Line\": \"[BankSlip]\"}],\"Detail\": [{\"Number\": 0,\"Line\": \"\"}],\"Footer\": [{\"Number\": 0,\"Line\": \"\"}]}";
                    template = JsonConvert.DeserializeObject<TemplateReceipt>(slip);
                }
                else
                {
                    // Other names load .\TemplateDefault\<DocName>.json relative to the working
                    // directory. A missing file throws, and the catch returns false.
                    string jsonText = File.ReadAllText(@".\TemplateDefault\" + DocName + ".json");
                    template = JsonConvert.DeserializeObject<TemplateReceipt>(jsonText);
                }
                
                // Also reached when the JSON text is "null", because deserialization then yields
                // null.
                if (template == null)
                {
                    data.Response = @"Не найден шаблон для печати чека. Убедитесь, что шаблон выбран для устройства.";
                    return false;
                }
                // CountPositions is reset to 0 before each print, so a value left by an earlier
                // print of the same data does not carry in.
                data.CountPositions = 0;
                switch ((EModelDevice)Model)
                {
                    case EModelDevice.Альфа_TK_Ф:
                        using (AlphaTK alpha = new AlphaTK(template, ref data, COM, BaudRate))
                        {
                            isPrintServiceDoc = alpha.ServiceDoc();
                        }
                        break;
                    case EModelDevice.ATOL_Web_Server:
                        using (ATOLWEB atolweb = new ATOLWEB(ref data, template, IPPort, ID, false))
                        {
                            isPrintServiceDoc = atolweb.Sale(EPrintTypeCode.Service);
                        }
                        break;
                    case EModelDevice.ATOL_DTO_8:
                        // ATOLDTO8 and TitanA get PrintType as an int and Feliks a cast to
                        // EPrintTypeCode, while most other drivers get EPrintTypeCode.Service.
                        isPrintServiceDoc = ATOLDTO8.Sale(PrintType, ID, ref data, template);
                        break;
                    case EModelDevice.ATOL_DTO_10:
                        isPrintServiceDoc = ATOLDTO10.Sale(EPrintTypeCode.Service, ref data, template, false);
                        break;
                    case EModelDevice.Titan_A:
                        using (TitanA titan = new TitanA(ref data, template, TimeOut, IPPort))
                        {
                            isPrintServiceDoc = titan.Sale(PrintType);
                        }
                        break;
                    case EModelDevice.Port:
                        using (PORT_v2 port = new PORT_v2(template, data, this))
                        {
                            isPrintServiceDoc = port.Sale(1, true);
                        }
                        break;
                    case EModelDevice.Viki_Print_57_ENG:
                        using (VikiPrint_v2 viki = new VikiPrint_v2(this, ref data, template))
                        {
                            isPrintServiceDoc = viki.Sale(EPrintTypeCode.Service);
                        }
                        break;
                    case EModelDevice.Shtrih_Light:
                        using (ShtrihM shtrih = new ShtrihM(template, ref data, ID, IsUnloadDriver))
                        {
                            isPrintServiceDoc = shtrih.Sale(EPrintTypeCode.Service);
                        }
                        break;
                    case EModelDevice.Feliks_RMF:
                        using (Feliks feliks = new Feliks(template, ref data, COM, BaudRate, TimeOut))
                        {
                            isPrintServiceDoc = feliks.Sale((EPrintTypeCode)PrintType);
                        }
                        break;
                    case EModelDevice.Incotex:
                    case EModelDevice.TP18KD:
                        using (Incotex mercury = new Incotex(template, ref data, COM, "localhost", ((EModelDevice)Model).ToString(), SerialNumber, BaudRate, 50009))
                        {
                            isPrintServiceDoc = mercury.Sale(EPrintTypeCode.Service);
                        }
                        break;
                    case EModelDevice.Standart_57:
                        // StandartPrinter is not wrapped in using. Its last argument matches the
                        // 57 or 80 mm width in the model's display name.
                        StandartPrinter standart = new StandartPrinter(data, IPPort, template, 57);
                        isPrintServiceDoc = standart.Print(EPrintTypeCode.Service);
                        break;
                    case EModelDevice.Standart_80:
                        StandartPrinter standart80 = new StandartPrinter(data, IPPort, template, 80);
                        isPrintServiceDoc = standart80.Print(EPrintTypeCode.Service);
                        break;
                    case EModelDevice.Epson_ESCPOS:
                        // The Epson driver always gets 57, whichever width the printer has.
                        using (EpsonEscPos eps = new EpsonEscPos(this, data, template, 57))
                        {
                            isPrintServiceDoc = eps.Print();
                        }
                        break;
                }
                // Only a successful print made with the device's own template, an empty DocName,
                // is recorded. The total is rounded with Math.Round's default to-even rule, so
                // 10.125 becomes 10.12.
                if (isPrintServiceDoc && DocName == string.Empty)
                    Receipts.InsertReceipt((ECodeOperationType)data.TypeOperation, data.DocNumberWithoutPrefix, data.ReceiptNumber, data.DevicePrintType, Name, Math.Round(data.TotalDocSum, 2), string.Empty);
                return isPrintServiceDoc;
            }
            catch (Exception ex)
            {
                // Exceptions, including a missing template file, are logged and reported as false.
                AppLogs.MessageLog(ex, "", ELogStatus.Information, false, true);
                return false;
            }
        }
        #endregion

        #region Методы взаимодействия с устройствами

        /// <summary> Выгрузка товаров в весы </summary>
        public bool ProgrammingScale(BindingSource bsDictionary, BindingSource bsProperties, bool IsShowMessage = true)
        {
            // Scale models without a case, such as CAS_AD, Fictitious, MARTA or Massa-K protocol
            // scales, keep false and end in the warning log.
            bool isDownload = false;

            switch ((EModelScale)Model)
            {
                case EModelScale.Massa_K_VPM:
                    // The Massa-K VPM upload also takes the weight-goods prefix from settings and
                    // IsCodeInPLU.
                    MassaVPM VPM = new MassaVPM(bsDictionary, bsProperties, CurrentSettings_v2.PrefixWeightMain, IPPort, IsCodeInPLU, 5001);
                    isDownload = VPM.LoadGoodsScale();
                    break;
                case EModelScale.Massa_R:
                    MassaR MassaR = new MassaR(bsDictionary, bsProperties, IPPort, 5001);
                    isDownload = MassaR.LoadGoodsScale();
                    break;
                case EModelScale.CasLP:
                    // The CAS LP upload receives both the network and serial settings together
                    // with ConnectType.
                    CASLP16 LP16 = new CASLP16(bsDictionary, bsProperties, IPPort, COM, BaudRate, ConnectType, 1001);
                    isDownload = LP16.LoadGoodsScale();
                    break;
                case EModelScale.Digi:
                    // Digi takes a folder path from the settings instead of a device address.
                    DigiSM100 DigiSM100 = new DigiSM100(bsDictionary, bsProperties, CurrentSettings_v2.PathOffline);
                    isDownload = DigiSM100.LoadGoodsScale();
                    break;
                case EModelScale.Shtrih_PRINT:
                    ShtrihPrint shtrihPrint = new ShtrihPrint(bsDictionary, bsProperties, ID);
                    isDownload = shtrihPrint.LoadGoodsScale();
                    break;
                case EModelScale.MetlerToledoII_2:
                    // Both Mettler Toledo Tiger models use one class. The last flag is false for
                    // the two-line model and true for the one-line model.
                    MettlerToledoTiger mettler = new MettlerToledoTiger(bsDictionary, bsProperties, IPPort, false);
                    isDownload = mettler.LoadGoodsScale();
                    break;
                case EModelScale.MetlerToledoII_1_MARTA_DP:
                    MettlerToledoTiger mettler2 = new MettlerToledoTiger(bsDictionary, bsProperties, IPPort, true);
                    isDownload = mettler2.LoadGoodsScale();
                    break;
            }

            // IsShowMessage is passed through to the log call for both the success and the failure
            // text.
            if (isDownload) AppLogs.MessageLog("Выгрузка товаров в весы " + Name + " успешно завершена", ELogStatus.Information, IsShowMessage);
            else AppLogs.MessageLog("Не удалось корректно завершить выгрузку товаров в весы " + Name, ELogStatus.Warning, IsShowMessage);
            return isDownload;
        }

        /// <summary> Общая сумма чека, в разрезе платежных устройств для печати дополнительной информации в ФР (только для РБ) </summary>
        public static string GetTotalSumInFP(BindingSource bsCurrentOperation, BindingSource bsGoodProperty, BindingSource bsDevices, bool IsNotFiscalPrint)
        {
            // Off unless the TotalSumInFP setting is on. An empty string means no extra text for
            // the receipt.
            if (!CurrentSettings_v2.TotalSumInFP) return string.Empty;

            StringBuilder builder = new StringBuilder();

            // Each Operation is copied through Clone into a separate BindingSource, and the totals
            // below read only these copies.
            BindingSource bsOperation = new BindingSource();
            foreach (Operation op in bsCurrentOperation)
            {
                bsOperation.Add((Operation)op.Clone());
            }
            bsOperation.EndEdit();

            // The bool is written into the filter as True or False, and only the FiscalPrinter
            // group is selected. The filter stays on the caller's bsDevices afterwards.
            bsDevices.Filter = string.Format("GroupID IN ({1}) AND IsNotFiscalPrint = {0} AND Status = true", IsNotFiscalPrint, (int)EDeviceType.FiscalPrinter);

            string PrintGroups = string.Empty;
            int taxSystem = 0;
            bool IsFirstIteration = true;           
            foreach (DataRowView row in bsDevices)
            {
                if (Convert.ToInt32(row["GroupID"]) != (int)EDeviceType.FiscalPrinter) continue;

                PrintGroups = row["PrintGroups"].ToString();
                if (PrintGroups == "0") PrintGroups = string.Empty;
                taxSystem = string.IsNullOrWhiteSpace(row["TaxSystem"].ToString()) ? 0 : Convert.ToInt32(row["TaxSystem"]);
                // A blank or zero TaxSystem on any printer returns empty for every printer,
                // including text already built for earlier rows.
                if (taxSystem == 0) return string.Empty;
                // Any country other than Russia yields an empty string.
                if (CurrentSettings_v2.Country != (int)LormeVan.Plugins.ECountry.Russia) return string.Empty;

                decimal Total = 0;
                foreach (Operation op in bsOperation)
                {
                    // PrintGroups is split on commas and compared as exact text: for "1,3",
                    // GroupID 3 is found at index 1, while GroupID 2 gives -1 and is skipped.
                    int findGroup = Array.IndexOf(PrintGroups.Split(',').ToArray(), op.GroupID.ToString());
                    if (findGroup == -1) continue;
                    // The filter selects the good's TaxSystem property, and Current is the first
                    // matching row. A good without that property leaves Current null, and the
                    // indexer throws.
                    bsGoodProperty.Filter = string.Format("GoodID = {0} AND TypeID = {1}", op.GoodID, (int)EPropertyType.TaxSystem);
                    if ((Convert.ToInt32(((DataRowView)bsGoodProperty.Current)["Value"]) != taxSystem) && (CurrentSettings_v2.Country == (int)LormeVan.Plugins.ECountry.Russia))
                        continue;
                    // Each line is rounded before it is added, with midpoints rounded away from
                    // zero: PriceOut 10.05 × Quantity 0.5 = 5.025 becomes 5.03.
                    Total += Math.Round(op.PriceOut * op.Quantity, 2, MidpointRounding.AwayFromZero);
                }
                // Printers whose goods sum to zero add no line.
                if (Total == 0) continue;

                // Lines are joined by newlines with no trailing one, e.g. "Printer A:
                // 150.25\nPrinter B: 40".
                _ = builder.Append(IsFirstIteration ? string.Format("{0}: {1}", row["Name"], Total) : string.Format("\n{0}: {1}", row["Name"], Total));
                IsFirstIteration = false;
            }

            return builder.ToString();
        }

        /// <summary> Запрос печати на принтер(а) </summary>
        /// <param name="data"> Аггрегатор данных операции </param>
        public void RequestPrinter(DataTemplate data)
        {
            // The filter admits fiscal printers and POS rows as well, but the loop acts only on
            // non-fiscal printers.
            bsDevices.Filter = string.Format("GroupID IN ({0},{1},{2}) AND Status = true", (int)EDeviceType.FiscalPrinter, (int)EDeviceType.Pos, (int)EDeviceType.NotFiscalPrinter);
            bool isSuccessfully;
            foreach (DataRowView row in bsDevices)
            {
                if (Convert.ToInt32(row["GroupID"]) != (int)EDeviceType.NotFiscalPrinter) continue;

                // PositionDevice grows before the goods check, so a printer that is skipped still
                // advances the counter, which starts from whatever value data carries.
                data.PositionDevice += 1;
                data.PrintGroups = row["PrintGroups"].ToString();

                if (data.PrintGroups != "0")
                {
                    // With PrintGroups "2,5" this selects Details rows of group 2 or 5. The value
                    // must be a comma-separated list of numbers, or the expression fails to parse
                    // and Select throws.
                    DataRow[] goods = data.dsDetails.Tables["Details"].Select("[GroupID] IN (" + data.PrintGroups + ")", "GroupID");
                    // data.PrintGroups becomes a filter expression such as "[GroupID] IN (2,5)"
                    // for the printer. "0" becomes empty below, which means no group filter.
                    data.PrintGroups = "[GroupID] IN (" + data.PrintGroups + ")";
                    // No matching rows means this printer has nothing to print, so it is skipped
                    // with an information log.
                    if (goods == null || goods.Length == 0)
                    {
                        AppLogs.MessageLog("Нет товаров удовлетворяющих условию групп для печати. Печать не требуется.", ELogStatus.Information, false);
                        continue;
                    }
                }
                else
                {
                    data.PrintGroups = string.Empty;
                }
                isSuccessfully = true;
                data.DeviceGUID = row["GUID"].ToString();
                data.Response = string.Format("Выполняется печать на: {0}", row["Name"]);
                SetResponse(data.Response);

                // The ref lets Devices.PrintDeviceServiceDoc replace the caller's data. A failure
                // is only logged, and the loop moves on to the next printer.
                isSuccessfully = Devices.PrintDeviceServiceDoc(bsDevices, ref data, string.Empty, EDeviceType.NotFiscalPrinter);
                if (isSuccessfully)
                    AppLogs.MessageLog(string.Format("{0}. Чек успешно отправлен на печать.", row["Name"]), ELogStatus.Information, false);
                else
                    AppLogs.MessageLog(string.Format("{0}. Возникла проблема при отправке чека на печать.", row["Name"]), ELogStatus.Warning, false);
            }
        }

        /// <summary> Метод сбора данных в агрегатор для них </summary>
        /// <param name="dtPayClientSum"> Таблица сумм платежей от клиентов </param>
        public static void ReceiptDataCollection(DataTemplate data, OperationData opData, DataTable dtPayClientSum, int DocNumber, decimal TotalSaleSum)
        {
            // Copies operation, settings and user values into data in one place, so the printing
            // methods read everything from the aggregator.
            data.AlcoholeSaleNotUTM = CurrentSettings_v2.AlcoholeSaleNotUTM;
            data.MethodRound = CurrentSettings_v2.MethodRound;
            data.TotalDocSum = TotalSaleSum;
            data.ClientAddress = opData.ClientAddress;
            data.Note = opData.Note;
            data.User = CurrentSettings_v2.ActiveUser.PrintName;
            data.UserUCode = CurrentSettings_v2.ActiveUser.UniqueCode;
            data.Table = opData.Table;
            data.Order = opData.Order;
            data.TypeOperation = opData.TypeOperation;
            // Copy gives data its own table of payment sums, so changes made through data do not
            // reach the caller's table.
            data.dtPayClientSum = dtPayClientSum.Copy();
            data.Organization = opData.Organization;
            data.Partner = opData.Partner;
            data.ReceiptNumberRefund = opData.ReceiptNumberRefund;
            // The visible document number is the object's prefix plus the number: prefix "A-" and
            // 15 give "A-15". The bare number is kept next to it.
            data.DocNumber = opData.Object.DocPrefix + DocNumber.ToString();
            data.DocNumberWithoutPrefix = DocNumber;
            data.IsNotPrintGood = opData.IsNotPrintGood;
            // dsDetails is shared, not copied. The group selects in the print loops read the
            // operation's own detail table.
            data.dsDetails = opData.dsDetails;
            // The print lines, payments and tax system the devices read
            data.opData = opData;
        }

        /// <summary> Запрос печати на фискальный принтер </summary>
        private bool RequestFP()
        {
            // Only rows whose IsNotFiscalPrint column equals the operation's flag are selected.
            // The bool appears in the filter text as True or False.
            bsDevices.Filter = string.Format("GroupID IN ({1},{2},{3}) AND IsNotFiscalPrint = {0} AND Status = true",
                opData.IsNotFiscalPrint, (int)EDeviceType.FiscalPrinter, (int)EDeviceType.Pos, (int)EDeviceType.NotFiscalPrinter);

            bool isSuccessfully;
            // The first pass only counts fiscal printers that have goods to print, and the count
            // goes to Devices.ReCalcPaySum in the second pass. Tax-system checks play no part in
            // this count.
            int maxFPCount = 0;
            foreach (DataRowView row in bsDevices)
            {
                if (Convert.ToInt32(row["GroupID"]) != (int)EDeviceType.FiscalPrinter) continue;

                if (row["PrintGroups"].ToString() != "0")
                {
                    DataRow[] goods = data.dsDetails.Tables["Details"].Select(string.Format("[GroupID] IN ({0})", row["PrintGroups"]), "GroupID");
                    if (goods == null || goods.Length == 0) continue;
                }

                maxFPCount++;
            }

            foreach (DataRowView row in bsDevices)
            {
                if (Convert.ToInt32(row["GroupID"]) != (int)EDeviceType.FiscalPrinter) continue;

                // The second pass walks the same filtered rows and prepares data.PrintGroups for
                // each printer, as RequestPrinter does.
                data.PositionDevice += 1;
                data.PrintGroups = row["PrintGroups"].ToString();

                if (data.PrintGroups != "0")
                {
                    DataRow[] goods = data.dsDetails.Tables["Details"].Select("[GroupID] IN (" + data.PrintGroups + ")", "GroupID");
                    data.PrintGroups = "[GroupID] IN (" + data.PrintGroups + ")";
                    if (goods == null || goods.Length == 0)
                    {
                        AppLogs.MessageLog(string.Format("{0}: Нет товаров удовлетворяющих условию групп для печати. Печать чека не требуется.", row["Name"]), ELogStatus.Information, false);
                        continue;
                    }
                }
                else
                {
                    data.PrintGroups = string.Empty;
                }

                // For fiscal printing, rows failing Devices.CheckTaxSystem are skipped before the
                // payment sums are recalculated.
                if (!opData.IsNotFiscalPrint)
                {
                    if (!Devices.CheckTaxSystem(row, data)) continue;
                    Devices.ReCalcPaySum(data, maxFPCount);
                }
                // A blank DepartmentPOS becomes 0. posTerminalID ties this printer to the POS row
                // with that SerialNumber.
                _ = int.TryParse(row["DepartmentPOS"].ToString(), out int department);
                string posTerminalID = row["PosTerminalID"].ToString();

                // RequestPOS runs for each printer. A failure stops the whole method with false
                // before any slip or receipt is printed for this printer.
                if (!RequestPOS(data, out bool IsPayPOS, department, posTerminalID))
                {
                    ApplicationLog.AddRecord("Не успешная передача данных в терминал. Операция не завершена." + Response, ELogStatus.Warning, "TeltaRex Commerce");
                    return false;
                }
                isSuccessfully = true;
                // Marks which device the following prints are for, before the slip and the
                // receipt.
                data.DeviceGUID = row["GUID"].ToString();

                // The bank slip is printed before the receipt. If the slip fails, the terminal
                // transaction is cancelled and the method stops.
                if (IsPayPOS)
                {
                    data.Response = string.Format("Выполняется печать чека слипа банка на: {0}", row["Name"].ToString());
                    SetResponse(data.Response);
                    if (!Devices.PrintDeviceServiceDoc(bsDevices, ref data, "Bank", EDeviceType.FiscalPrinter))
                    {
                        data.Response += " Выполнена отмена транзакции по терминалу.";
                        CheckTransaction(false);
                        return false;
                    }
                }

                // Operation types other than sale and client refund print nothing and keep
                // isSuccessfully true, so a terminal payment still gets confirmed.
                switch ((ECodeOperationType)opData.TypeOperation)
                {
                    case ECodeOperationType.Sale:
                        data.Response = string.Format("Выполняется печать чека продажи на: {0}", row["Name"].ToString());
                        SetResponse(data.Response);
                        // With the non-fiscal flag, the receipt goes out as a service document;
                        // otherwise it goes out as a fiscal sale.
                        isSuccessfully = opData.IsNotFiscalPrint ? Devices.PrintDeviceServiceDoc(bsDevices, ref data, string.Empty, EDeviceType.FiscalPrinter) : Devices.PrintDeviceSale(bsDevices, ref data);
                        break;
                    case ECodeOperationType.RefundClient:
                        data.Response = string.Format("Выполняется печать чека возврата на: {0}", row["Name"].ToString());
                        SetResponse(data.Response);
                        isSuccessfully = opData.IsNotFiscalPrint ? Devices.PrintDeviceServiceDoc(bsDevices, ref data, string.Empty, EDeviceType.FiscalPrinter) : Devices.PrintDeviceSaleRefund(bsDevices, ref data);
                        break;
                }
                // A failed receipt cancels the terminal transaction when one was made and ends the
                // method. Remaining printers are not processed.
                if (!isSuccessfully)
                {
                    if (IsPayPOS)
                    {
                        isSuccessfully = false;
                        CheckTransaction(isSuccessfully);
                        data.Response += " Выполнена отмена транзакции по терминалу.";
                    }
                    return false;
                }
                else
                {
                    // A successful receipt confirms the terminal transaction, but only when this
                    // printer took a terminal payment.
                    if (IsPayPOS)
                        CheckTransaction(isSuccessfully);
                }
            }

            // Also returned when no fiscal printer row matched or all were skipped.
            return true;
        }
        #endregion
        #region Взаимодействия с терминалом

        /// <summary> Передача данных в терминал </summary>
        /// <param name="data"> Информация оп операции </param>
        /// <param name="IsPayPOS"> Оплата по терминалу? </param>
        /// <returns> True - успешная передача данных. </returns>
        public bool RequestPOS(DataTemplate data, out bool IsPayPOS, int DepartmentPOS, string posTerminalID)
        {
            // Stays false unless a terminal sale below succeeds, so callers print no slip
            // otherwise.
            IsPayPOS = false;

            // Offline POS mode bypasses the terminal entirely and reports success.
            if (opData.IsOfflinePOS) return true;

            // Only a terminal-payment row with a zero sum short-circuits. If no terminal row
            // exists at all, the device search below still runs.
            foreach (DataRow row in data.dtPayClientSum.Rows)
            {
                if (Convert.ToInt32(row["ID"]) != EPayType.Терминал) continue;
                if (Convert.ToDecimal(row["Sum"]) == 0) return true;
            }

            // Replaces whatever filter the caller set, including the one RequestFP iterates with.
            bsDevices.Filter = string.Format("Status = true");
            foreach (DataRowView row in bsDevices)
            {
                if (Convert.ToInt32(row["GroupID"]) != (int)EDeviceType.Pos) continue;

                // A blank posTerminalID accepts any POS row. Otherwise the row's SerialNumber must
                // match it exactly.
                if (!string.IsNullOrWhiteSpace(posTerminalID) && posTerminalID != row["SerialNumber"].ToString())
                {
                    continue;
                }
              
                // MessageLog returns the text it logged, which is reused as the response.
                data.Response = AppLogs.MessageLog(string.Format("Передача данных в банковский терминал: {0}", row["Name"]), ELogStatus.Information, false);
                SetResponse(data.Response);

                // The first row with a known model decides the result and returns. A row with an
                // unknown model falls through to the next; if none is found, the result is true
                // with IsPayPOS false.
                switch (Convert.ToInt32(row["DeviceType"]))
                {
                    case (int)EModelDevicePOS.FAKE_POS:
                        VirtualTestPOS fakePos = new VirtualTestPOS(this);
                        if (!fakePos.Sale(data)) return false;
                        IsPayPOS = true;
                        return true;
                    case (int)EModelDevicePOS.SBERBANK:
                        // On a Sberbank failure, the driver's response is forwarded and the
                        // transaction cancelled before returning false.
                        if (!SBRF.Sale(ref data, this, DepartmentPOS))
                        {
                            SetResponse(data.Response);
                            SBRF.CheckTransaction(false);
                            return false;
                        }
                        IsPayPOS = true;
                        return true;
                    case (int)EModelDevicePOS.ARCUS2:
                        // The currency code comes from the POS row itself here, unlike the
                        // terminal reports, which use a fixed code.
                        Arcus2 arc = new Arcus2(row["CurrencyCode"].ToString());
                        if (!arc.Sale(ref data)) return false;
                        IsPayPOS = true;
                        return true;
                    case (int)EModelDevicePOS.DUALCONNECTOR:
                        DualConnector dual = new DualConnector(row["SerialNumber"].ToString(), row["CurrencyCode"].ToString());
                        if (!dual.Sale(ref data)) return false;
                        IsPayPOS = true;
                        return true;
                }               
            }
            return true;
        }

        /// <summary> Проверка транзакции </summary>
        public void CheckTransaction(bool IsSuccessfully = true)
        {
            // Only Sberbank terminals take a confirm or cancel. The first active Sberbank POS row
            // triggers one call, and any other terminal model is left alone.
            bsDevices.Filter = string.Format("Status = true");
            foreach (DataRowView row in bsDevices)
            {
                if (Convert.ToInt32(row["GroupID"]) != (int)EDeviceType.Pos) continue;
                int DeviceType = Convert.ToInt32(row["DeviceType"]);
                if (DeviceType != (int)EModelDevicePOS.SBERBANK) continue;

                SBRF.CheckTransaction(IsSuccessfully);
                return;
            }
        }

        /// <summary> Отчёт-Закрытия на терминале (Z-отчет) </summary>
        public bool TerminalReportZ(DataTemplate data)
        {
            // Row-based variant: it scans active POS rows instead of using this instance's Model,
            // and the first known model returns.
            bsDevices.Filter = string.Format("Status = true");
            foreach (DataRowView row in bsDevices)
            {
                if (Convert.ToInt32(row["GroupID"]) != (int)EDeviceType.Pos) continue;

                data.Response = AppLogs.MessageLog(string.Format("Начата процедура снятия сверки итогов по терминалу: {0}", row["Name"]), ELogStatus.Information, false);
                SetResponse(data.Response);

                switch (Convert.ToInt32(row["DeviceType"]))
                {
                    case (int)EModelDevicePOS.FAKE_POS:
                        return new VirtualTestPOS().ReportZ(data);
                    case (int)EModelDevicePOS.SBERBANK:
                        // An unparsable IsControlReport cell becomes false for the Sberbank
                        // report.
                        _ = bool.TryParse(row["IsControlReport"].ToString(), out bool isControlReport);
                        return SBRF.ReportZ(ref data, isControlReport);
                    case (int)EModelDevicePOS.ARCUS2:
                        // Arcus2 is built with a fixed code string here, not with the row's
                        // CurrencyCode.
                        return new Arcus2("643").ReportZ(ref data);
                    case (int)EModelDevicePOS.DUALCONNECTOR:
                        DualConnector dual = new DualConnector(row["SerialNumber"].ToString(), row["CurrencyCode"].ToString());
                        return dual.ReportZ(ref data);
                }
            }
            // Reached when no active POS row has a known model.
            data.Response = "Нет доступных устройств для снятия сверки итогов по терминалу";
            return false;
        }

        /// <summary> Отчёт-Закрытия на терминале (Z-отчет) </summary>
        private bool TerminalReportZ_v2(DataTemplate data)
        {
            // Dispatches on this instance's own fields and ignores bsDevices. GetDevice on a Pos
            // row must run first, since IsControlReport, SerialNumber and CurrencyCode come from
            // it.
            switch (Model)
            {
                case (int)EModelDevicePOS.FAKE_POS:
                    return new VirtualTestPOS().ReportZ(data);
                case (int)EModelDevicePOS.SBERBANK:
                    return SBRF.ReportZ(ref data, IsControlReport);
                case (int)EModelDevicePOS.ARCUS2:
                    return new Arcus2("643").ReportZ(ref data);
                case (int)EModelDevicePOS.DUALCONNECTOR:
                    DualConnector dual = new DualConnector(SerialNumber, CurrencyCode);
                    return dual.ReportZ(ref data);
                default:
                    data.Response = "Нет доступных устройств для снятия сверки итогов по терминалу";
                    return false;
            }
        }

        /// <summary> Снятие краткого отчёта с терминала </summary>
        private bool TerminalReportX_v2(DataTemplate data)
        {
            // Same instance-based dispatch as TerminalReportZ_v2, for the short report.
            switch (Model)
            {
                case (int)EModelDevicePOS.FAKE_POS:
                    return new VirtualTestPOS().ReportX(data);
                case (int)EModelDevicePOS.SBERBANK:
                    return SBRF.ReportX(ref data);
                case (int)EModelDevicePOS.ARCUS2:
                    return new Arcus2("643").ReportX(ref data);
                case (int)EModelDevicePOS.DUALCONNECTOR:
                    DualConnector dual = new DualConnector(SerialNumber, CurrencyCode);
                    return dual.ReportX(ref data);
                default:
                    data.Response = "Нет доступных устройств для снятия краткого отчета по терминалу";
                    return false;
            }
        }

        /// <summary> Снятие полного отчета терминала </summary>
        private bool TerminalControlReport_v2(DataTemplate data)
        {
            // Same instance-based dispatch for the full report. Unknown models set the message and
            // return false.
            switch (Model)
            {
                case (int)EModelDevicePOS.FAKE_POS:
                    return new VirtualTestPOS().ControlReport(data);
                case (int)EModelDevicePOS.SBERBANK:
                    return SBRF.ControlReport(ref data);
                case (int)EModelDevicePOS.ARCUS2:
                    return new Arcus2("643").ControlReport(ref data);
                case (int)EModelDevicePOS.DUALCONNECTOR:
                    DualConnector dual = new DualConnector(SerialNumber, CurrencyCode);
                    return dual.ControlReport(ref data);
                default:
                    data.Response = "Нет доступных устройств для снятия полного отчета по терминалу";
                    return false;
            }
        }

        /// <summary> Снятие краткого отчёта с терминала </summary>
        public bool TerminalReportX(DataTemplate data)
        {
            // Scans active POS rows and returns the first known model's X-report result.
            bsDevices.Filter = string.Format("Status = true");
            foreach (DataRowView row in bsDevices)
            {
                if (Convert.ToInt32(row["GroupID"]) != (int)EDeviceType.Pos) continue;

                data.Response = AppLogs.MessageLog(string.Format("Начата процедура снятия краткого отчета по терминалу: {0}", row["Name"]), ELogStatus.Information, false);
                SetResponse(data.Response);

                switch (Convert.ToInt32(row["DeviceType"]))
                {
                    case (int)EModelDevicePOS.FAKE_POS:
                        return new VirtualTestPOS().ReportX(data);
                    case (int)EModelDevicePOS.SBERBANK:
                        return SBRF.ReportX(ref data);
                    case (int)EModelDevicePOS.ARCUS2:
                        return new Arcus2("643").ReportX(ref data);
                    case (int)EModelDevicePOS.DUALCONNECTOR:
                        DualConnector dual = new DualConnector(row["SerialNumber"].ToString(), row["CurrencyCode"].ToString());
                        return dual.ReportX(ref data);
                }
            }
            data.Response = "Нет доступных устройств для снятия краткого отчета по терминалу";
            return false;
        }

        /// <summary> Снятие полного отчета терминала </summary>
        public bool TerminalControlReport(DataTemplate data)
        {
            // Scans active POS rows like TerminalReportX and returns the first known model's
            // full-report result.
            bsDevices.Filter = string.Format("Status = true");
            foreach (DataRowView row in bsDevices)
            {
                if (Convert.ToInt32(row["GroupID"]) != (int)EDeviceType.Pos) continue;

                data.Response = AppLogs.MessageLog(string.Format("Начата процедура снятия полного отчета по терминалу: {0}", row["Name"]), ELogStatus.Information, false);
                SetResponse(data.Response);

                switch (Convert.ToInt32(row["DeviceType"]))
                {
                    case (int)EModelDevicePOS.FAKE_POS:
                        return new VirtualTestPOS().ControlReport(data);
                    case (int)EModelDevicePOS.SBERBANK:
                        return SBRF.ControlReport(ref data);
                    case (int)EModelDevicePOS.ARCUS2:
                        return new Arcus2("643").ControlReport(ref data);
                    case (int)EModelDevicePOS.DUALCONNECTOR:
                        DualConnector dual = new DualConnector(row["SerialNumber"].ToString(), row["CurrencyCode"].ToString());
                        return dual.ControlReport(ref data);
                }
            }
            data.Response = "Нет доступных устройств для снятия полного отчета по терминалу";
            return false;
        }
        #endregion

        /// <summary> Запрос функции печати на фискальный регистратор </summary>
        /// <param name="data"> Аггрегатор данных операции </param>
        public bool FiscalPrint(DataTemplate data)
        {
            // Stored in the field because RequestFP reads data.dsDetails from it.
            this.data = data;

            string filterDevice = string.Format("GroupID IN ({0},{1},{2}) AND Status = true", (int)EDeviceType.FiscalPrinter, (int)EDeviceType.Pos, (int)EDeviceType.NotFiscalPrinter);
            bsDevices.Filter = filterDevice;
            // With no active printer or POS row there is nothing to send, which counts as success.
            if (bsDevices.Count == 0) return true;

            // The text MessageLog returns is also written to ApplicationLog.
            _ = ApplicationLog.AddRecord(AppLogs.MessageLog("Запуск процедуры передачи данных в фискальный регистратор/терминал.", ELogStatus.Information, false), ELogStatus.Information, "TeltaRex Commerce");

            // Requires an instance built with OperationData, because RequestFP reads opData.
            if (!RequestFP()) return false;           
            
            return true;
        }

        /// <summary> Печать отчёта по шаблону на принтер </summary>
        /// <param name="pathReport"> Путь к файлу шаблона отчёта </param>
        /// <param name="data"> Аггрегатор данных операции </param>
        public bool PrintReport(string pathReport, DataTemplate data)
        {
            try
            {
                // Exceptions such as a missing file or bad JSON are caught below and reported as
                // false.
                string jsonText = File.ReadAllText(pathReport);
                TemplateReport report = JsonConvert.DeserializeObject<TemplateReport>(jsonText);
                if (report == null)
                {
                    data.Response = "Не удалось получить шаблон отчёта";
                    return false;
                }
                if (report.TemplateReceipt == null)
                {
                    data.Response = "Не удалось получить шаблон чека для отчёта";
                    return false;
                }
                // The report file's receipt template has the same fields as the printer's TemplateReceipt.
                TemplateReceipt templateReceipt = JsonConvert.DeserializeObject<TemplateReceipt>(JsonConvert.SerializeObject(report.TemplateReceipt));
                // Only the two standard printers print reports. Every other model returns true
                // without printing.
                switch ((EModelDevice)Model)
                {
                    case EModelDevice.Standart_57:
                        StandartPrinter standart = new StandartPrinter(data, IPPort, templateReceipt, 57);
                        return standart.PrintReport();
                    case EModelDevice.Standart_80:
                        StandartPrinter standart80 = new StandartPrinter(data, IPPort, templateReceipt, 80);
                        return standart80.PrintReport();
                    default:
                        return true;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Devices_v2.PrintReport", ELogStatus.Information, false, true);
                return false;
            }
        }

        /// <summary> Запрос функции печати служебного документа на принтер </summary>
        /// <param name="data"> Аггрегатор данных операции </param>
        public async Task<bool> ServicePrintAsync(DataTemplate data)
        {
            // Kept in the field for consistency with FiscalPrint; the loop below works on the
            // parameter.
            this.data = data;

            // Only active non-fiscal printers are used. With none, the method returns true at
            // once.
            string filterDevice = string.Format("GroupID = {0} AND Status = true", (int)EDeviceType.NotFiscalPrinter);
            bsDevices.Filter = filterDevice;
            if (bsDevices.Count == 0) return true;

            _ = AppLogs.MessageLog("Запуск процедуры передачи данных на принтер", ELogStatus.Information, false);

            foreach (DataRowView row in bsDevices)
            {
                data.PositionDevice += 1;
                data.PrintGroups = row["PrintGroups"].ToString();

                if (data.PrintGroups != "0")
                {
                    DataRow[] goods = data.dsDetails.Tables["Details"].Select("[GroupID] IN (" + data.PrintGroups + ")", "GroupID");
                    data.PrintGroups = "[GroupID] IN (" + data.PrintGroups + ")";
                    if (goods == null || goods.Length == 0)
                    {
                        AppLogs.MessageLog("Нет товаров удовлетворяющих условию групп для печати. Печать не требуется.", ELogStatus.Information, false);
                        continue;
                    }
                }
                else
                {
                    data.PrintGroups = string.Empty;
                }
                // Each row gets a fresh instance sharing bsDevices. FindDevice loads that row's
                // settings, so the print uses that printer's model and template.
                Devices_v2 device = new Devices_v2(bsDevices);
                device.FindDevice(row["GUID"].ToString());
                // Prints are awaited one at a time, so printers run in sequence. Each result is
                // ignored, and the method returns true.
                await device.PrintServiceDocAsync(data);

            }
            return true;
        }
        /// <summary>
        /// Signature for ChangeResponse handlers. DevicesEventArgs carries the response text, the
        /// code and the IsResult flag.
        /// </summary>
        public delegate void DevicesHandler(object sender, DevicesEventArgs e);
    }
}
