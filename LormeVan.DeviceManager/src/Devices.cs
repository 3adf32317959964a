using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Ports;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.DeviceManager
{
    public static partial class Devices
    {
        #region Поля
        /// <summary>
        /// Список устройств
        /// </summary>
        private static DataTable getdevices;
        /// <summary>
        /// Фактический остаток суммы оплаты (возникает при несколько контрольной ленты)
        /// </summary>
        internal static decimal RestSum { get; set; }
        #endregion
        #region Методы
        /// <summary>
        /// Подготавливает таблицу устройств
        /// </summary>
        /// <param name="DT"></param>
        private static void PreparingDeviceTable(System.Data.DataTable DT)
        {
            // The table name must stay "Devices": the getter finds the saved table through
            // dataSet.Tables["Devices"], and WriteXml names each row element after the table, so a
            // renamed table would read back as missing and be replaced by an empty one.
            DT.TableName = "Devices";
            // Columns added without a type are strings. GUID is the key devices are found by, for
            // example bsDevices.Find("GUID", ...) in GetScaleWeight and the FindDevice calls fed
            // with data.DeviceGUID.
            DT.Columns.Add("GUID");
            // DeviceType holds the model number. ProgrammingAllScales parses it as an EModelScale,
            // and GetScaleWeight and CheckDisplayClient convert it to int, so a blank value makes
            // those conversions throw.
            DT.Columns.Add("DeviceType", System.Type.GetType("System.Int32"));
            // DeviceID stays a string here. CheckDisplayClient parses it to an int display number,
            // which is 0 when blank, and ProgrammingAllScales passes it unparsed to the
            // ShtrihPrint loader.
            DT.Columns.Add("DeviceID");
            DT.Columns.Add("PrintType", System.Type.GetType("System.Int32"));
            // ConnectType is read with int.TryParse by the scale methods, so a blank value becomes
            // 0 rather than an error.
            DT.Columns.Add("ConnectType", System.Type.GetType("System.Int32"));
            DT.Columns.Add("Name");
            DT.Columns.Add("SerialNumber");
            // IPPort is the network address of a device. CheckDataUTM copies it into data.HostUTM
            // for the UTM device, and the scale loaders and network printers receive it as it is.
            DT.Columns.Add("IPPort");
            DT.Columns.Add("Login");
            DT.Columns.Add("Password");
            // COMNumber stays a string. ProgrammingAllScales and CheckDisplayClient fall back to
            // "COM1" when it is blank, while GetScaleWeight falls back to an empty string.
            DT.Columns.Add("COMNumber");
            // BaudRate is converted with Convert.ToInt32 in GetScaleWeight, ProgrammingAllScales
            // and CheckDisplayClient, so a row used there must have a value.
            DT.Columns.Add("BaudRate", System.Type.GetType("System.Int32"));
            // TimeOut must likewise be set for customer displays, where CheckDisplayClient
            // converts it with Convert.ToInt32.
            DT.Columns.Add("TimeOut", System.Type.GetType("System.Int32"));
            DT.Columns.Add("DepartmentPOS", System.Type.GetType("System.Int32"));
            DT.Columns.Add("Priority", System.Type.GetType("System.Int32"));
            DT.Columns.Add("Template");
            // UseUTMSale marks the device that CheckDataUTM selects with the filter
            // UseUTMSale='True' together with GroupID 6.
            DT.Columns.Add("UseUTMSale", System.Type.GetType("System.Boolean"));
            DT.Columns.Add("ObjectID", System.Type.GetType("System.Int32"));
            // GroupID is the device category. Filters compare it with EDeviceType values such as
            // Scale, FiscalPrinter and DisplayClient, and with 6 in CheckDataUTM.
            DT.Columns.Add("GroupID", System.Type.GetType("System.Int32"));
            // PrintGroups is text that goes into filter expressions. ProgrammingAllScales wraps it
            // in GroupID IN (...), so there it must be a comma-separated list, and "0" or blank
            // means no group limit.
            DT.Columns.Add("PrintGroups");
            DT.Columns.Add("VatGroupID", System.Type.GetType("System.Int32"));
            DT.Columns.Add("TaxSystem", System.Type.GetType("System.Int32"));
            DT.Columns.Add("CodeInPLU", System.Type.GetType("System.Boolean"));
            // Advertising holds the customer display text, which CheckDisplayClient splits on ';'
            // into two lines.
            DT.Columns.Add("Advertising");
            DT.Columns.Add("IsNotFiscalPrint", System.Type.GetType("System.Boolean"));
            DT.Columns.Add("CurrencyCode");
            DT.Columns.Add("UserName");
            DT.Columns.Add("UserUniqueCode");
            // IsUnloadDriver reaches the ShtrihM driver through Devices_v2 in the print and report
            // paths, while MoneyInOut passes true instead.
            DT.Columns.Add("IsUnloadDriver", System.Type.GetType("System.Boolean"));
            DT.Columns.Add("IsElectronicReceipt", System.Type.GetType("System.Boolean"));
            DT.Columns.Add("IsControlReport", System.Type.GetType("System.Boolean"));
            // IsLoadFont tells CheckDisplayClient whether fonts must be loaded into a display
            // before text can be sent to it.
            DT.Columns.Add("IsLoadFont", System.Type.GetType("System.Boolean"));
            // A non-zero PriceGroupID makes ProgrammingAllScales load goods and prices for that
            // price group instead of using the supplied dictionary.
            DT.Columns.Add("PriceGroupID", System.Type.GetType("System.Int32"));
            DT.Columns.Add("PosTerminalID");
            // Status marks a device as active. The scale and customer display lookups filter on
            // Status = True.
            DT.Columns.Add("Status", System.Type.GetType("System.Boolean"));
        }
        /// <summary>
        /// Скачивает список устройств
        /// </summary>
        public static System.Data.DataTable GetDevices
        {
            get
            {
                // Each read builds a new DataSet from the file, so changes to the returned table
                // are not persisted until the setter writes them.
                System.Data.DataSet dataSet = new DataSet("TeltaRex");
                // DT is used only when no Devices table exists. Otherwise the table read from the
                // file is returned.
                System.Data.DataTable DT = new DataTable("Devices");
                string SavePath = Paths.PathDataApp;
                // Paths.PathDataApp is joined to the file name by plain concatenation, so it must
                // end with a directory separator.
                System.IO.FileInfo file = new System.IO.FileInfo(SavePath + "Devices.xml");
                //
                if (file.Exists)
                {
                    // The setter's DataTable.WriteXml call writes no schema, so ReadXml infers
                    // each column it finds as a string. The typed columns from
                    // PreparingDeviceTable last only until the first save and reload, so code
                    // reading values must accept strings. A column that is null in every row is
                    // not written, which is one way a column can be missing below.
                    dataSet.ReadXml(SavePath + "Devices.xml");
                    //
                    if (dataSet.Tables["Devices"] == null)
                    {
                        // A file with no Devices rows, for example one saved from an empty table,
                        // gives no inferred table, so a fresh typed table is added instead.
                        PreparingDeviceTable(DT);
                        dataSet.Tables.Add(DT);
                    }
                    else
                    {
                        // Files saved with fewer columns get the missing columns added. Several
                        // boolean columns are added here as strings, unlike in
                        // PreparingDeviceTable.
                        if (dataSet.Tables["Devices"].Columns["DeviceType"] == null)
                            dataSet.Tables["Devices"].Columns.Add("DeviceType", System.Type.GetType("System.Int32"));
                        if (dataSet.Tables["Devices"].Columns["DeviceID"] == null)
                            dataSet.Tables["Devices"].Columns.Add("DeviceID");
                        if (dataSet.Tables["Devices"].Columns["PrintType"] == null)
                            dataSet.Tables["Devices"].Columns.Add("PrintType", System.Type.GetType("System.Int32"));
                        if (dataSet.Tables["Devices"].Columns["ConnectType"] == null)
                            dataSet.Tables["Devices"].Columns.Add("ConnectType", System.Type.GetType("System.Int32"));
                        //
                        if (dataSet.Tables["Devices"].Columns["Name"] == null)
                            dataSet.Tables["Devices"].Columns.Add("Name");
                        if (dataSet.Tables["Devices"].Columns["SerialNumber"] == null)
                            dataSet.Tables["Devices"].Columns.Add("SerialNumber");
                        if (dataSet.Tables["Devices"].Columns["IPPort"] == null)
                            dataSet.Tables["Devices"].Columns.Add("IPPort");
                        if (dataSet.Tables["Devices"].Columns["Login"] == null)
                            dataSet.Tables["Devices"].Columns.Add("Login");
                        if (dataSet.Tables["Devices"].Columns["Password"] == null)
                            dataSet.Tables["Devices"].Columns.Add("Password");
                        if (dataSet.Tables["Devices"].Columns["COMNumber"] == null)
                            dataSet.Tables["Devices"].Columns.Add("COMNumber");
                        if (dataSet.Tables["Devices"].Columns["BaudRate"] == null)
                            dataSet.Tables["Devices"].Columns.Add("BaudRate", System.Type.GetType("System.Int32"));
                        if (dataSet.Tables["Devices"].Columns["TimeOut"] == null)
                            dataSet.Tables["Devices"].Columns.Add("TimeOut", System.Type.GetType("System.Int32"));
                        if (dataSet.Tables["Devices"].Columns["DepartmentPOS"] == null)
                            dataSet.Tables["Devices"].Columns.Add("DepartmentPOS", System.Type.GetType("System.Int32"));
                        if (dataSet.Tables["Devices"].Columns["Priority"] == null)
                            dataSet.Tables["Devices"].Columns.Add("Priority", System.Type.GetType("System.Int32"));
                        if (dataSet.Tables["Devices"].Columns["Template"] == null)
                            dataSet.Tables["Devices"].Columns.Add("Template");
                        if (dataSet.Tables["Devices"].Columns["UseUTMSale"] == null)
                            dataSet.Tables["Devices"].Columns.Add("UseUTMSale", System.Type.GetType("System.Boolean"));
                        if (dataSet.Tables["Devices"].Columns["ObjectID"] == null)
                            dataSet.Tables["Devices"].Columns.Add("ObjectID", System.Type.GetType("System.Int32"));
                        if (dataSet.Tables["Devices"].Columns["GroupID"] == null)
                            dataSet.Tables["Devices"].Columns.Add("GroupID", System.Type.GetType("System.Int32"));
                        if (dataSet.Tables["Devices"].Columns["PrintGroups"] == null)
                            dataSet.Tables["Devices"].Columns.Add("PrintGroups");
                        if (dataSet.Tables["Devices"].Columns["VatGroupID"] == null)
                            dataSet.Tables["Devices"].Columns.Add("VatGroupID", System.Type.GetType("System.Int32"));
                        if (dataSet.Tables["Devices"].Columns["TaxSystem"] == null)
                            dataSet.Tables["Devices"].Columns.Add("TaxSystem", System.Type.GetType("System.Int32"));
                        if (dataSet.Tables["Devices"].Columns["CodeInPLU"] == null)
                            dataSet.Tables["Devices"].Columns.Add("CodeInPLU", System.Type.GetType("System.Boolean"));
                        if (dataSet.Tables["Devices"].Columns["Advertising"] == null)
                            dataSet.Tables["Devices"].Columns.Add("Advertising");
                        if (dataSet.Tables["Devices"].Columns["IsNotFiscalPrint"] == null)
                            dataSet.Tables["Devices"].Columns.Add("IsNotFiscalPrint", System.Type.GetType("System.Boolean"));
                        if (dataSet.Tables["Devices"].Columns["CurrencyCode"] == null)
                            dataSet.Tables["Devices"].Columns.Add("CurrencyCode");
                        if (dataSet.Tables["Devices"].Columns["UserName"] == null)
                            dataSet.Tables["Devices"].Columns.Add("UserName");
                        if (dataSet.Tables["Devices"].Columns["UserUniqueCode"] == null)
                            dataSet.Tables["Devices"].Columns.Add("UserUniqueCode");
                        if (dataSet.Tables["Devices"].Columns["IsUnloadDriver"] == null)
                            dataSet.Tables["Devices"].Columns.Add("IsUnloadDriver");
                        if (dataSet.Tables["Devices"].Columns["IsElectronicReceipt"] == null)
                            dataSet.Tables["Devices"].Columns.Add("IsElectronicReceipt");
                        if (dataSet.Tables["Devices"].Columns["IsLoadFont"] == null)
                            dataSet.Tables["Devices"].Columns.Add("IsLoadFont");
                        if (dataSet.Tables["Devices"].Columns["IsControlReport"] == null)
                            dataSet.Tables["Devices"].Columns.Add("IsControlReport");
                        // PriceGroupID and ConnectType are later read with int.TryParse, so it
                        // makes no difference whether these columns are typed or were inferred as
                        // strings.
                        if (dataSet.Tables["Devices"].Columns["PriceGroupID"] == null)
                            dataSet.Tables["Devices"].Columns.Add("PriceGroupID", System.Type.GetType("System.Int32"));
                        if (dataSet.Tables["Devices"].Columns["Status"] == null)
                            dataSet.Tables["Devices"].Columns.Add("Status", System.Type.GetType("System.Boolean"));
                        // Columns are looked up by name everywhere. Their order, which differs
                        // from PreparingDeviceTable, therefore has no effect.
                        if (dataSet.Tables["Devices"].Columns["PosTerminalID"] == null)
                            dataSet.Tables["Devices"].Columns.Add("PosTerminalID");
                        
                        
                    }
                    //
                    return dataSet.Tables["Devices"];
                }
                else
                {
                    // Without a file, an empty typed table is returned and no file is created.
                    // Devices.xml appears only when the setter is called.
                    PreparingDeviceTable(DT);
                    dataSet.Tables.Add(DT);
                    //
                    return dataSet.Tables["Devices"];
                }
                
            }
            set
            {
                // getdevices keeps the last assigned table, but the getter reads the file again
                // rather than this field.
                getdevices = value;
                // Сохранить локально
                try
                {
                    // A write failure is logged, and the assigned table stays in memory only.
                    getdevices.WriteXml(Paths.PathDataApp + "Devices.xml");
                }
                catch (Exception Ex)
                {
                    AppLogs.MessageLog(Ex, "", ELogStatus.Success, false);
                }
            }
        }
        /// <summary>
        /// Список моделей POS-терминалов
        /// </summary>
        public static DataTable GetModelPOS
        {
            // A new table is built on each read, so binding or editing it does not change what
            // later reads return.
            get
            {
                System.Data.DataTable DT = new DataTable("TypesPOS");
                //
                DT.Columns.Add("ID", System.Type.GetType("System.Int32"));
                DT.Columns.Add("Name");
                //
                DT.Rows.Add(new object[] { 0, "Фиктивный POS терминал" });
                DT.Rows.Add(new object[] { 1, "Сбербанк" });
                DT.Rows.Add(new object[] { 2, "Ingenico (Arcus2 Driver)" });
                DT.Rows.Add(new object[] { 3, "INPAS (DualConnector)" });
                //
                return DT;
            }
        }
        /// <summary>
        /// Список поддерживаемых дисплеев покупателя
        /// </summary>
        public static DataTable ModelDisplayClient
        {
            // As with GetModelPOS, each read returns a newly built table whose rows are fixed in
            // code.
            get
            {
                System.Data.DataTable DT = new DataTable();
                DT.TableName = "TypesDisplayClient";
                //
                DT.Columns.Add("ID", System.Type.GetType("System.Int32"));
                DT.Columns.Add("Name");
                //
                DT.Rows.Add(new object[] { 1, "АТОЛ PD2800 (EPSON)" });
                // IDs are not in order; display rows are matched by ID, not by position.
                DT.Rows.Add(new object[] { 3, "ШТРИХ-Т D3" });
                DT.Rows.Add(new object[] { 2, "MERTECH QR-PAY" });
                //
                return DT;
            }
        }
        /// <summary>
        /// Проверяет данные для передачи в УТМ
        /// </summary>
        /// <param name="bsDevices"></param>
        /// <param name="data"></param>
        /// <param name="serialNumber"></param>
        private static bool CheckDataUTM(BindingSource bsDevices, ref Scripts.DataTemplate data, string serialNumber)
        {
            //если это УЗT - то всегда выполняется попытка отправить в УТМ, для России не отправляется
            //также не предполагается отправка для алкогольной продукции
            if (CurrentSettings_v2.Country != 0)
            {
                // Returning true means the receipt may go ahead, not that anything was sent. For a
                // Country other than 0, no UTM device or organization data is checked.
                return true;
            }
            if (CurrentSettings_v2.AlcoholeSaleNotUTM)
            {
                // The AlcoholeSaleNotUTM setting also lets every receipt through without any
                // further checks.
                return true;
            }


            //Если  есть хотя бы 1 товар в чеке для оборота которого требуется УТМ
            System.Windows.Forms.BindingSource bs = new BindingSource();
            // A new BindingSource over Details is used, so the filter below does not touch any
            // view the caller holds on the same table.
            bs.DataSource = data.dsDetails.Tables["Details"];
            // Only lines with PropertyType 1 and a CodeAP outside the listed codes require UTM. If
            // there are none, no UTM device is needed.
            bs.Filter = $"PropertyType='1' AND CodeAP NOT IN ('261', '262', '263', '500', '510', '520')";
            if (bs.Count == 0)
            {
                return true;
            }
            //
            bsDevices.Filter = string.Format("GroupID=6 AND UseUTMSale='{0}'", true);
            // The filter set just above reads UseUTMSale='True', because string.Format turns true
            // into "True". It replaces the caller's filter on bsDevices and stays in place after
            // this method returns.
            if (bsDevices.Count == 0)
            {
                data.Response = AppLogs.MessageLog("Отправка в УТМ не возможна. УТМ не добавлен или не отмечена опция использовать для продажи", ELogStatus.Error, false);
                // false stops PrintDeviceSale and PrintDeviceSaleRefund before anything is
                // printed.
                return false;
            }
            else
            {
                // The first matching UTM device is used when several are flagged.
                data.HostUTM = ((DataRowView)bsDevices.Current).Row["IPPort"].ToString();
                // DeviceSerialNumber is set before the required fields are checked, so a device
                // without a serial number fails the last check.
                data.DeviceSerialNumber = serialNumber;
                // Заполнены ли обязательне поля организации
                string RequiredField = string.Empty;
                // Each missing field adds one line ending in a newline to RequiredField. For
                // example, a missing identity number and a missing address give a two-line
                // message.
                if (string.IsNullOrWhiteSpace(data.Organization.IdentityNumber))
                    RequiredField = "Не указан ИНН организации.\n";
                if (string.IsNullOrWhiteSpace(data.Organization.TaxNumber))
                    RequiredField += "Не указан КПП организации.\n";
                if (string.IsNullOrWhiteSpace(data.Organization.Address))
                    RequiredField += "Не заполнен фактический адрес организации.\n";
                if (string.IsNullOrWhiteSpace(data.DeviceSerialNumber))
                    RequiredField += "Для ФР не указан серийный номер.\n";
                //
                if (RequiredField != string.Empty)
                {
                    data.Response = AppLogs.MessageLog("Чек не был распечатан операция не записана!\n" + RequiredField, ELogStatus.Error, false);
                    // This false also stops printing, so no receipt is issued until all four
                    // values are filled in.
                    return false;
                }
            }
            //если уте все хорошо - разрешается отправка операции
            return true;
        }
        /// <summary>
        /// Устанавливает кассира устройства
        /// </summary>
        /// <param name="data"></param>
        /// <param name="device"></param>
        private static void SetUser(Scripts.DataTemplate data, Devices_v2 device)
        {
            // Blank device values leave the cashier already set on data unchanged.
            if (!string.IsNullOrWhiteSpace(device.UserName))
                data.User = device.UserName;
            // Each value is checked on its own. A device that has only a unique code keeps the
            // user name already on data.
            if (!string.IsNullOrWhiteSpace(device.UserUniqueCode))
                data.UserUCode = device.UserUniqueCode;
        }
        /// <summary>
        /// Печатает служебный документ
        /// </summary>
        /// <param name="bsDevices"></param>
        /// <param name="data"></param>
        /// <param name="DocName"></param>
        /// <param name="eDeviceType">Тип устройства</param>
        public static bool PrintDeviceServiceDoc(BindingSource bsDevices, ref Scripts.DataTemplate data, string DocName = "", EDeviceType eDeviceType = EDeviceType.Default)
        {
            // IsPrint is declared before the try, so the catch returns what the driver reported.
            // An exception after a successful print, for example while recording it, still returns
            // true.
            bool IsPrint = false;
            try
            {
                #region Инициализация
                // Device settings come from the bsDevices row whose GUID equals data.DeviceGUID,
                // so the caller must set DeviceGUID first.
                Devices_v2 device = new Devices_v2(bsDevices);
                device.FindDevice(data.DeviceGUID);
                //
                data.DevicePrintType = device.PrintType;
                //
                SetUser(data, device);
                //
                string textJson;
                #endregion
                #region Выбор макета
                TemplateReceipt formatDoc = null;
                // An empty DocName uses the template assigned to the device row at
                // bsDevices.Current.
                if (DocName == string.Empty)
                {
                    // The template Guid is compared with the Template column of bsDevices.Current,
                    // not with device.Template as in PrintDeviceSale. The first matching row is
                    // deserialized and the loop stops.
                    foreach (System.Data.DataRow dr in DeviceTemplate.RecordJson.Rows)
                    {
                        if (((DataRowView)bsDevices.Current).Row["Template"].ToString() == dr["Guid"].ToString())
                        {
                            formatDoc = Newtonsoft.Json.JsonConvert.DeserializeObject<TemplateReceipt>(dr["Json"].ToString());
                            break;
                        }
                    }
                }
                else if (DocName.Contains("Bank"))
                {
                    // Bank slips use a built-in one-line template, so they need no file on disk.
                    textJson = "{\"Name\": \"Слип банка\",\"Guid\": \"bbd1668d - 03c3 - 4045 - 8a13 - 65ca027a202d\",\"Language\": 0,\"Header\": [{\"Number\": 0,\"Line\": \"[BankSlip]\"}],\"Detail\": [{\"Number\": 0,\"Line\": \"\"}],\"Footer\": [{\"Number\": 0,\"Line\": \"\"}]}";
                    // Contains is an ordinal, case-sensitive substring test. "BankSlip" and
                    // "MyBank" both select this built-in slip, and "bankslip" does not.
                    formatDoc = Newtonsoft.Json.JsonConvert.DeserializeObject<TemplateReceipt>(textJson);
                }
                else
                {
                    // Other names are read from a JSON file in the default template folder. A
                    // missing file throws and is caught below, so the method returns false.
                    textJson = System.IO.File.ReadAllText(Paths.GetPathTemplateDefault + DocName + ".json");
                    // For example, DocName "SlipUTM" reads SlipUTM.json from
                    // Paths.GetPathTemplateDefault, which must end with a separator because the
                    // parts are concatenated.
                    formatDoc = Newtonsoft.Json.JsonConvert.DeserializeObject<TemplateReceipt>(textJson);
                }
                //
                if (formatDoc == null)
                {
                    // formatDoc is null here only when an empty DocName matched no template row,
                    // or when the JSON text is the literal null.
                    data.Response = "Не найден шаблон для печати чека. Убедитесь, что шаблон выбран для устройства.";
                    return false;
                }
                #endregion
                #region Подготовка данных в чек
                data.CountPositions = 0;

                #endregion
                #region Проведения печати с выбранным устройством
                // A model with no case here leaves IsPrint false, so the method returns false with
                // no log entry.
                switch (device.Model)
                {
                    case (int)EModelDevice.Альфа_TK_Ф:
                        // A driver built in a using block is disposed right after its single call,
                        // even when that call throws.
                        using (AlphaTK Nit = new AlphaTK(formatDoc, ref data, device.COM, device.BaudRate))
                        {
                            IsPrint = Nit.ServiceDoc();
                        }
                        break;
                    case (int)EModelDevice.ATOL_Web_Server:
                        // For the service document, the web driver is built without the electronic
                        // receipt flag that PrintDeviceSale passes.
                        using (ATOLWEB Atol = new ATOLWEB(ref data, formatDoc, device.IPPort, device.ID))
                        {
                            IsPrint = Atol.Sale(EPrintTypeCode.Service);
                        }
                        break;
                    case (int)EModelDevice.ATOL_DTO_8:
                        // ATOLDTO8 is called statically with the raw integer PrintType, so no
                        // driver object is created or disposed.
                        IsPrint = ATOLDTO8.Sale(device.PrintType, device.ID, ref data, formatDoc);
                        break;
                    case (int)EModelDevice.ATOL_DTO_10:
                        // false is passed where the sale path passes device.IsElectronicReceipt.
                        IsPrint = ATOLDTO10.Sale(EPrintTypeCode.Service, ref data, formatDoc, false);
                        break;
                    case (int)EModelDevice.КОРД:
                        using (TitanA KordTitan = new TitanA(ref data, formatDoc, device.TimeOut, device.IPPort))
                        {
                            // TitanA receives the device's own PrintType here, even though this is
                            // a service document.
                            IsPrint = KordTitan.Sale(device.PrintType);
                        }
                        break;
                    case (int)EModelDevice.Штрих_ComPort:
                        using (PORT_v2 ShtrihComPort = new PORT_v2(formatDoc, data, device))
                        {
                            // A Sale argument of 1 selects the service document on this driver,
                            // not the device's PrintType.
                            IsPrint = ShtrihComPort.Sale(1); //Служебный документ
                        }
                        break;
                    case (int)EModelDevice.СПАРК:
                        using (VikiPrint_v2 print = new VikiPrint_v2(device, ref data, formatDoc))
                        {
                            IsPrint = print.Sale(EPrintTypeCode.Service);
                        }
                        break;
                    case (int)EModelDevice.Shtrih_Light:
                        using (ShtrihM ShtrihDriver = new ShtrihM(formatDoc, ref data, device.ID, device.IsUnloadDriver))
                        {
                            IsPrint = ShtrihDriver.Sale(EPrintTypeCode.Service);
                        }
                        break;
                    case (int)EModelDevice.Feliks_RMF:
                        using (Feliks felics = new Feliks(formatDoc, ref data, device.COM, device.BaudRate, device.TimeOut))
                        {
                            // The Feliks driver gets the device's PrintType rather than
                            // EPrintTypeCode.Service.
                            IsPrint = felics.Sale((EPrintTypeCode)device.PrintType);
                        }
                        break;
                    case (int)EModelDevice.RISCOM_online:
                    case (int)EModelDevice.RISCOM_Drayver:
                        // The Incotex connection always uses localhost and port 50009, and the
                        // model enum name is passed as a string.
                        using (Incotex Ikotex = new Incotex(formatDoc, ref data, device.COM, "localhost", ((EModelDevice)device.Model).ToString(), device.SerialNumber, device.BaudRate, 50009))
                        {
                            IsPrint = Ikotex.Sale(EPrintTypeCode.Service);
                        }
                        break;
                    case (int)EModelDevice.СлужебныйПринтер:
                        // The standard printers take a paper width, 57 here and 80 for the label
                        // printer, and are used without a using block.
                        StandartPrinter printer57mm = new StandartPrinter(data, device.IPPort, formatDoc, 57);
                        IsPrint = printer57mm.Print(EPrintTypeCode.Service);
                        break;
                    case (int)EModelDevice.ЭтикеточныйПринтер:
                        StandartPrinter printer80mm = new StandartPrinter(data, device.IPPort, formatDoc, 80);
                        IsPrint = printer80mm.Print(EPrintTypeCode.Service);
                        break;
                    case (int)EModelDevice.Epson_ESCPOS:
                        // EpsonEscPos always uses width 57, and its Print takes no print type.
                        using (EpsonEscPos escPos = new EpsonEscPos(device, data, formatDoc, 57))
                        {
                            IsPrint = escPos.Print();
                        }
                        break;
                    case (int)EModelDevice.Custom:
                        using (FakeDevice fakeDevice = new FakeDevice(data, formatDoc))
                        {
                            IsPrint = fakeDevice.Sale(EPrintTypeCode.Service);
                        }
                        break;
                }
                #endregion
                #region Запись о печати
                // Only the device's own template printout is recorded in the receipt log; named
                // documents such as slips are not.
                if (IsPrint && DocName == "")
                {
                    // The recorded amount is TotalDocSum rounded with the default banker's
                    // rounding of Math.Round, so 10.125 becomes 10.12, while ReCalcPaySum rounds
                    // its lines away from zero.
                    Receipts.InsertReceipt((ECodeOperationType)data.TypeOperation, data.DocNumberWithoutPrefix, data.ReceiptNumber, data.DevicePrintType, device.Name, Math.Round(data.TotalDocSum, 2), string.Empty);
                }
                #endregion
                return IsPrint;
            }
            catch (Exception Ex)
            {
                // The exception is logged and swallowed. A missing template file or a driver error
                // reaches the caller only as the value IsPrint had at that point.
                AppLogs.MessageLog(Ex, "Метод [Devices.PrintDeviceServiceDoc]", ELogStatus.Success, false);
                return IsPrint;
            }
        }
        /// <summary>
        /// Событие перерасчета сумм для печати (при множестве ФР)
        /// </summary>
        /// <param name="data"></param>
        /// <param name="CountFP">Количество ФП</param>
        public static void ReCalcPaySum(Scripts.DataTemplate data, int CountFP)
        {
            // The flag is true when PrintGroups is empty, so "IsHasFilter" means "has no filter".
            bool IsHasFilter = string.IsNullOrWhiteSpace(data.PrintGroups);
            RestSum = 0m;
            // Only a single register with no group filter needs no split; RestSum is reset first
            // so a stale remainder from the previous register is never subtracted later.
            if (IsHasFilter && CountFP == 1)
                return;
            // PrintGroups is used as a DataTable.Select filter expression; when it is empty,
            // Select returns every row of Details.
            DataRow[] rows = data.dsDetails.Tables["Details"].Select(data.PrintGroups, "GroupID");
            // Sum is this register's goods total: each selected line's PriceOut times Quantity,
            // rounded to two places away from zero before it is added. For example, three lines of
            // 10.005 give 10.01 each and 30.03 in total.
            decimal Sum = 0m;
            foreach (DataRow dr in rows)
                Sum += Math.Round(Convert.ToDecimal(dr["PriceOut"]) * Convert.ToDecimal(dr["Quantity"]), 2, MidpointRounding.AwayFromZero);
            //При множестве ФП нужен перерасчет оплат
            //безнал
            DataRow Row3 = data.dtPayClientSum.AsEnumerable().First(r => r.Field<int>("ID") == 3);
            // Row3 is the payment row with ID 3. dtPayClientSum must contain that row, with an int
            // ID column, for First to succeed.
            if (Row3 != null)
            {
                // A blank or non-numeric card amount parses to 0, and the card step is then
                // skipped. Parsing uses the current culture.
                decimal.TryParse(Row3["Sum"].ToString(), out decimal SumRow);
                // The card row is applied before the other payment rows, so card money covers the
                // goods first.
                if (SumRow > 0)
                {
                    // The card payment covers this register's goods. Example: card 1000, goods 700
                    // gives SumGroupPay 300, which stays for the next registers.
                    if ((SumRow - Sum) >= 0)
                    {
                        // On the last register, Sum is left untouched and only the remainder is
                        // recorded.
                        if (data.PositionDevice == CountFP) // Такой рассчет нужен при возврате, при обычных оплатах последние добираются в первую очередь.
                        {
                            Row3["SumGroupPay"] = (SumRow - Sum);
                        }
                        else
                        {
                            // On a register that is not the last, the card Sum is cut to this
                            // register's goods. For example, 1000 becomes 700, and 300 is carried.
                            Row3["Sum"] = Sum;
                            Row3["SumGroupPay"] = (SumRow - Sum);
                        }
                        // Zero marks the goods as fully covered, so the loop below only moves or
                        // keeps the other payments.
                        Sum = 0m;
                    }
                    else
                    {
                        // A card smaller than the goods is used up on this register. Nothing is
                        // carried, and the shortfall passes to the other rows. For example, card
                        // 400 and goods 700 leave 300 still to cover.
                        Row3["SumGroupPay"] = 0;
                        Sum -= SumRow;
                    }
                }
            }
            //наличные
            if (!IsHasFilter)
            {
                // The other payment rows are balanced only when PrintGroups holds a filter. With
                // several registers and no filter, only the card row is split. Rows are taken in
                // table order, so earlier rows pay first.
                foreach (DataRow Row in data.dtPayClientSum.Rows)
                {
                    if (Convert.ToInt32(Row["ID"]) == 3)
                        continue;
                    decimal.TryParse(Row["Sum"].ToString(), out decimal SumRow);
                    // A row with a zero amount is left as it is, and its SumGroupPay is not
                    // written.
                    if (SumRow == 0)
                    {
                        continue;
                    }
                    // Once the goods total is covered, a non-last register carries the later
                    // payment rows whole in SumGroupPay. The last register keeps their full Sum.
                    if (Sum == 0m)
                    {
                        if (data.PositionDevice < CountFP)
                        {
                            Row["Sum"] = 0m;
                            Row["SumGroupPay"] = SumRow;
                        }
                        // On the last register, these rows that are no longer needed keep their
                        // Sum, and their SumGroupPay is not changed.
                        continue;
                    }
                    if ((SumRow - Sum) >= 0)
                    {
                        // On the last register the full payment row amount stays on the receipt,
                        // and the excess is kept in RestSum. Example: cash 500, remaining goods
                        // 300 gives RestSum 200, which later reduces the recorded total.
                        if (data.PositionDevice < CountFP)
                        {
                            // For example, cash 500 with 300 of goods left gives Sum 300 on this
                            // receipt and carries 200 to the next register.
                            Row["Sum"] = Sum;
                            Row["SumGroupPay"] = (SumRow - Sum);
                        }
                        else
                        {
                            Row["Sum"] = SumRow;
                            RestSum = (SumRow - Sum);
                        }
                        
                        // Once a row covers the rest, Sum is 0 and every later row takes the
                        // covered branch above.
                        Sum = 0m;
                    }
                    else
                    {
                        // A row smaller than the remaining goods is used up here. Its Sum stays
                        // whole on this receipt, and nothing is carried. For example, cash 200
                        // with 300 left leaves 100 for the next row.
                        Row["SumGroupPay"] = 0;
                        Sum -= SumRow;
                    }
                    
                }
            }
        }
        /// <summary>
        /// Проверяет СНО устройства
        /// </summary>
        /// <param name="currentDevice">Текущее устройство</param>
        /// <param name="data">Объект данных</param>
        public static bool CheckTaxSystem(DataRowView currentDevice, Scripts.DataTemplate data)
        {
            // Установка СНО
            data.TaxSystem = string.IsNullOrWhiteSpace(currentDevice["TaxSystem"].ToString()) ? 0 : Convert.ToInt32(currentDevice["TaxSystem"]);
            // Если СНО устройства = 0, то нет нужны что-либо проверять
            if (data.TaxSystem == 0) 
                return true;
            // Only goods whose TaxSystem matches the device are printed on it. Returning false
            // means no receipt is needed, not that an error occurred.
            DataRow[] rows = data.dsDetails.Tables["Details"].Select(string.Format("[TaxSystem] = {0}", data.TaxSystem), "GroupID");
            // The filter is built from the device's number, for example TaxSystem 2 gives
            // "[TaxSystem] = 2", so Details must have a TaxSystem column. The goods lines
            // themselves are not changed.
            if (rows == null || rows.Length == 0)
            {
                // Нет нужных позиций значит просто выходим
                AppLogs.MessageLog(string.Format("{0}: Нет товаров попадающих под выбранную СНО. Печать чека не требуется.", currentDevice["Name"]), ELogStatus.Success, false);
                return false;
            }
            // The tax system condition is added to any group filter with AND, so ReCalcPaySum and
            // the printers see the narrowed set.
            data.PrintGroups = string.IsNullOrWhiteSpace(data.PrintGroups) ? 
                string.Format("[TaxSystem] = {0}", data.TaxSystem) : string.Format("{0} AND [TaxSystem] = {1}", data.PrintGroups, data.TaxSystem);
            // For example, PrintGroups "GroupID IN (1,2)" with TaxSystem 2 becomes "GroupID IN
            // (1,2) AND [TaxSystem] = 2". The change stays on data, so a second call on the same
            // data appends the condition again.
            return true;
        }
        /// <summary>
        /// Печатает чек с выбранного устройства
        /// </summary>
        /// <param name="bsDevices"></param>
        /// <param name="data"></param>
        public static bool PrintDeviceSale(BindingSource bsDevices, ref Scripts.DataTemplate data)
        {
            // As in PrintDeviceServiceDoc, IsPrint is returned from the catch, so an exception
            // after printing still reports the driver's result.
            bool IsPrint = false;
            try
            {
                #region Инициализация
                Devices_v2 device = new Devices_v2(bsDevices);
                // The device is found by data.DeviceGUID, which the caller must set for the
                // register being printed.
                device.FindDevice(data.DeviceGUID);
                //
                data.DevicePrintType = device.PrintType;
                //
                SetUser(data, device);
                #endregion
                //
                if (!CheckDataUTM(bsDevices, ref data, device.SerialNumber))
                {
                    // The UTM check runs before the template lookup and before printing, so a
                    // refusal leaves the payment rows untouched.
                    return false;
                }
                #region Выбор макета
                TemplateReceipt formatDoc = null;
                // If no template matches, formatDoc stays null and is still passed to the driver;
                // this method does not check it.
                foreach (System.Data.DataRow dr in DeviceTemplate.RecordJson.Rows)
                {
                    // Here the template is matched through device.Template, not through
                    // bsDevices.Current.
                    if (device.Template == dr["Guid"].ToString())
                    {
                        formatDoc = Newtonsoft.Json.JsonConvert.DeserializeObject<TemplateReceipt>(dr["Json"].ToString());
                        break;
                    }
                }
                #endregion
                #region Подготовка данных в чек
                data.CountPositions = 0;
                #endregion
                #region Проведения печати с выбранным устройством
                // A model with no case keeps IsPrint false. The payment shift below still runs,
                // and no record is written.
                switch (device.Model)
                {
                    case (int)EModelDevice.Альфа_TK_Ф:
                        using (AlphaTK Nit = new AlphaTK(formatDoc, ref data, device.COM, device.BaudRate))
                        {
                            if (device.PrintType == 1) //Служебный документ
                                IsPrint = Nit.ServiceDoc();
                            else
                                IsPrint = Nit.Sale(false);
                        }
                        // The return here skips the payment recalculation and the receipt record
                        // below.
                        return IsPrint; //На выходе без Record!
                    case (int)EModelDevice.ATOL_Web_Server:
                        // In the sale path, the web and dto10 drivers also receive
                        // device.IsElectronicReceipt.
                        using (ATOLWEB Atol = new ATOLWEB(ref data, formatDoc, device.IPPort, device.ID, device.IsElectronicReceipt))
                        {
                            IsPrint = Atol.Sale((EPrintTypeCode)device.PrintType);
                        }
                        break;
                    case (int)EModelDevice.ATOL_DTO_8:
                        IsPrint = ATOLDTO8.Sale(device.PrintType, device.ID, ref data, formatDoc);
                        break;
                    case (int)EModelDevice.ATOL_DTO_10:
                        IsPrint = ATOLDTO10.Sale((EPrintTypeCode)device.PrintType, ref data, formatDoc, device.IsElectronicReceipt);
                        break;
                    case (int)EModelDevice.КОРД:
                        using (TitanA KordTitan = new TitanA(ref data, formatDoc, device.TimeOut, device.IPPort))
                        {
                            IsPrint = KordTitan.Sale(device.PrintType);
                        }
                        break;
                    case (int)EModelDevice.Штрих_ComPort:
                        using (PORT_v2 ShtrihComPort = new PORT_v2(formatDoc, data, device))
                        {
                            // PORT_v2 gets the raw integer PrintType, while most other drivers get
                            // it cast to EPrintTypeCode.
                            IsPrint = ShtrihComPort.Sale(device.PrintType);
                        }
                        break;
                    case (int)EModelDevice.СПАРК:
                        using (VikiPrint_v2 print = new VikiPrint_v2(device, ref data, formatDoc))
                        {
                            IsPrint = print.Sale((EPrintTypeCode)device.PrintType);
                        }
                        break;
                    case (int)EModelDevice.Shtrih_Light:
                        using (ShtrihM ShtrihDriver = new ShtrihM(formatDoc, ref data, device.ID, device.IsUnloadDriver))
                        {
                            IsPrint = ShtrihDriver.Sale((EPrintTypeCode)device.PrintType);
                        }
                        break;
                    case (int)EModelDevice.RISCOM_online:
                    case (int)EModelDevice.RISCOM_Drayver:
                        using (Incotex Ikotex = new Incotex(formatDoc, ref data, device.COM, "localhost", ((EModelDevice)device.Model).ToString(), 
                            device.SerialNumber, device.BaudRate, 50009))
                        {
                            IsPrint = Ikotex.Sale((EPrintTypeCode)device.PrintType);
                        }
                        break;
                    case (int)EModelDevice.Feliks_RMF:
                        using (Feliks felics = new Feliks(formatDoc, ref data, device.COM, device.BaudRate, device.TimeOut))
                        {
                            IsPrint = felics.Sale((EPrintTypeCode)device.PrintType);
                        }
                        break;
                    case (int)EModelDevice.СлужебныйПринтер:
                        StandartPrinter printer57mm = new StandartPrinter(data, device.IPPort, formatDoc, 57);
                        // The standard printers print an EPrintTypeCode.Service document whatever
                        // the device's PrintType is.
                        IsPrint = printer57mm.Print(EPrintTypeCode.Service);
                        break;
                    case (int)EModelDevice.ЭтикеточныйПринтер:
                        StandartPrinter printer80mm = new StandartPrinter(data, device.IPPort, formatDoc, 80);
                        IsPrint = printer80mm.Print(EPrintTypeCode.Service);
                        break;
                    case (int)EModelDevice.Epson_ESCPOS:
                        EpsonEscPos escPos = new EpsonEscPos(device, data, formatDoc, 57);
                        IsPrint = escPos.Print();
                        break;
                    case (int)EModelDevice.Custom:
                        using (FakeDevice fakeDevice = new FakeDevice(data, formatDoc))
                        {
                            IsPrint = fakeDevice.Sale((EPrintTypeCode)device.PrintType);
                        }
                        break;
                }
                #endregion
                #region Перерасчет сумм оплат
                // SumPayAllFP collects what this register received, leaving out advances, for the
                // receipt record.
                decimal SumPayAllFP = 0m;
                // This runs whether or not printing succeeded. Each payment's Sum is replaced by
                // its SumGroupPay remainder, so the next register in a split receives only what is
                // left.
                foreach (DataRow dr in data.dtPayClientSum.Rows)
                {
                    // исключение условия предоплаты
                    if ((ECodeTypePay)dr["ID"] != ECodeTypePay.Prepay && !dr["Name"].ToString().Contains("Пред. оплата (аванс)"))
                        SumPayAllFP += string.IsNullOrWhiteSpace(dr["Sum"].ToString()) ? 0m : Convert.ToDecimal(dr["Sum"]);
                    // For example, a cash row with Sum 300 and SumGroupPay 200 ends with Sum 200
                    // for the next register. A blank SumGroupPay sets Sum to 0. Advances are left
                    // out of the total by ID and also by a row name containing the advance label.
                    dr["Sum"] = string.IsNullOrWhiteSpace(dr["SumGroupPay"].ToString()) ? 0m : dr["SumGroupPay"];
                }
                // The excess noted by ReCalcPaySum on the last register is subtracted, so the
                // record holds the goods amount and not the tendered amount.
                SumPayAllFP -= RestSum;
                #endregion
                #region Запись о печати
                // Only the record and the UTM slip depend on IsPrint. The payment shift above has
                // already happened either way.
                if (IsPrint)
                {
                    // The total is rounded with banker's rounding, so 700.005 is recorded as
                    // 700.00.
                    Receipts.InsertReceipt((ECodeOperationType)data.TypeOperation, data.DocNumberWithoutPrefix, data.ReceiptNumber, data.DevicePrintType, device.Name, Math.Round(SumPayAllFP, 2), string.Empty);
                    // Выплата слипа УТМ
                    if (!string.IsNullOrWhiteSpace(data.UrlUTM)
                        && !string.IsNullOrWhiteSpace(data.SignUTM)
                        && CurrentSettings_v2.Country == 0)
                    {     // для России не отправляется
                        // A second print through the service document path uses a template file
                        // named "SlipUTM". That call runs the UTM lookup again on the same data.
                        PrintDeviceServiceDoc(bsDevices, ref data, "SlipUTM");
                    }
                }
                #endregion
                // Only this sale path resets TotalSum; the refund path leaves it as it is.
                data.TotalSum = 0m;
                return IsPrint;
            }
            catch (Exception Ex)
            {
                // Errors, including ones from Receipts.InsertReceipt or from the slip print, are
                // logged, and IsPrint is returned.
                AppLogs.MessageLog(Ex, "", ELogStatus.Success, false);
                return IsPrint;
            }
        }
        /// <summary>
        /// Печатает чек возврата с выбранного устройства
        /// </summary>
        /// <param name="bsDevices"></param>
        /// <param name="data"></param>
        public static bool PrintDeviceSaleRefund(BindingSource bsDevices, ref Scripts.DataTemplate data)
        {
            bool IsPrint = false;
            try
            {
                #region Инициализация
                Devices_v2 device = new Devices_v2(bsDevices);
                // The device is located by data.DeviceGUID, while the template below is chosen
                // from the Template column of bsDevices.Current.
                device.FindDevice(data.DeviceGUID);
                //
                data.DevicePrintType = device.PrintType;
                #endregion
                #region Выбор макета
                TemplateReceipt formatDoc = null;
                foreach (System.Data.DataRow dr in DeviceTemplate.RecordJson.Rows)
                {
                    if (((DataRowView)bsDevices.Current).Row["Template"].ToString() == dr["Guid"].ToString())
                    {
                        formatDoc = Newtonsoft.Json.JsonConvert.DeserializeObject<TemplateReceipt>(dr["Json"].ToString());
                        break;
                    }
                }
                #endregion
                #region Подготовка данных в чек
                // For refunds the cashier is set after the template is chosen, but still before
                // the UTM check and printing.
                SetUser(data, device);
                // CheckDataUTM runs after the template lookup, so the UTM filter it puts on
                // bsDevices cannot change which template was picked.
                if (!CheckDataUTM(bsDevices, ref data, device.SerialNumber))
                {
                    return false;
                }
                data.CountPositions = 0;
                #endregion
                #region Проведения печати с выбранным устройством
                switch (device.Model)
                {
                    case (int)EModelDevice.Альфа_TK_Ф:
                        using (AlphaTK Nit = new AlphaTK(formatDoc, ref data, device.COM, device.BaudRate))
                        {
                            if (device.PrintType == 1) //Служебный документ
                                IsPrint = Nit.ServiceDoc();
                            else
                                IsPrint = Nit.RefundSale(false);
                        }
                        // As in PrintDeviceSale, the Альфа_TK_Ф branch returns here and skips the
                        // payment shift and the receipt record.
                        return IsPrint; //На выходе без Record!
                    case (int)EModelDevice.ATOL_Web_Server:
                        using (ATOLWEB Atol = new ATOLWEB(ref data, formatDoc, device.IPPort, device.ID, device.IsElectronicReceipt))
                        {
                            IsPrint = Atol.RefundSale((EPrintTypeCode)device.PrintType);
                        }
                        break;
                    case (int)EModelDevice.ATOL_DTO_8:
                        // The dto8 refund takes no template.
                        IsPrint = ATOLDTO8.RefundSale(device.PrintType, device.ID, ref data);
                        break;
                    case (int)EModelDevice.ATOL_DTO_10:
                        IsPrint = ATOLDTO10.RefundSale((EPrintTypeCode)device.PrintType, ref data, formatDoc, device.IsElectronicReceipt);
                        break;
                    case (int)EModelDevice.КОРД:
                        using (TitanA KordTitan = new TitanA(ref data, formatDoc, device.TimeOut, device.IPPort))
                        {
                            IsPrint = KordTitan.RefundSale(device.PrintType);
                        }
                        break;
                    case (int)EModelDevice.Штрих_ComPort:
                        using (PORT_v2 ShtrihComPort = new PORT_v2(formatDoc, data, device))
                        {
                            IsPrint = ShtrihComPort.RefundSale(device.PrintType);
                        }
                        break;
                    case (int)EModelDevice.СПАРК:
                        using (VikiPrint_v2 print = new VikiPrint_v2(device, ref data, formatDoc))
                        {
                            IsPrint = print.RefundSale((EPrintTypeCode)device.PrintType);
                        }
                        break;
                    case (int)EModelDevice.Shtrih_Light:
                        using (ShtrihM ShtrihDriver = new ShtrihM(formatDoc, ref data, device.ID, device.IsUnloadDriver))
                        {
                            IsPrint = ShtrihDriver.RefundSale((EPrintTypeCode)device.PrintType);
                        }
                        break;
                    case (int)EModelDevice.RISCOM_online:
                    case (int)EModelDevice.RISCOM_Drayver:
                        using (Incotex Ikotex = new Incotex(formatDoc, ref data, device.COM, "localhost", ((EModelDevice)device.Model).ToString(),
                            device.SerialNumber, device.BaudRate, 50009))
                        {
                            // The Incotex refund receives no print type.
                            IsPrint = Ikotex.RefundSale();
                        }
                        break;
                    case (int)EModelDevice.Feliks_RMF:
                        using (Feliks felics = new Feliks(formatDoc, ref data, device.COM, device.BaudRate, device.TimeOut))
                        {
                            IsPrint = felics.RefundSale((EPrintTypeCode)device.PrintType);
                        }
                        break;
                    case (int)EModelDevice.СлужебныйПринтер:
                        StandartPrinter printer57mm = new StandartPrinter(data, device.IPPort, formatDoc, 57);
                        // Refunds on the standard printers also print an EPrintTypeCode.Service
                        // document.
                        IsPrint = printer57mm.Print(EPrintTypeCode.Service);
                        break;
                    case (int)EModelDevice.ЭтикеточныйПринтер:
                        StandartPrinter printer80mm = new StandartPrinter(data, device.IPPort, formatDoc, 80);
                        IsPrint = printer80mm.Print(EPrintTypeCode.Service);
                        break;
                    case (int)EModelDevice.Epson_ESCPOS:
                        EpsonEscPos escPos = new EpsonEscPos(device, data, formatDoc, 57);
                        IsPrint = escPos.Print();
                        break;
                    case (int)EModelDevice.Custom:
                        using (FakeDevice fakeDevice = new FakeDevice(data, formatDoc))
                        {
                            IsPrint = fakeDevice.RefundSale((EPrintTypeCode)device.PrintType);
                        }
                        break;
                }
                #endregion
                #region Перерасчет сумм оплат
                // SumPayAllFP totals every non-advance payment as printed, before Sum is replaced
                // by SumGroupPay.
                decimal SumPayAllFP = 0m;
                foreach (DataRow dr in data.dtPayClientSum.Rows)
                {
                    // Unlike a sale, advances are matched only by ID here.
                    if ((ECodeTypePay)dr["ID"] != ECodeTypePay.Prepay)
                        SumPayAllFP += string.IsNullOrWhiteSpace(dr["Sum"].ToString()) ? 0m : Convert.ToDecimal(dr["Sum"]);
                    // Sum takes the carried amount, so the next register in a split refund sees
                    // only what is left. A blank SumGroupPay becomes 0.
                    dr["Sum"] = string.IsNullOrWhiteSpace(dr["SumGroupPay"].ToString()) ? 0m : dr["SumGroupPay"];
                }
                // RestSum holds whatever the last ReCalcPaySum call left in it. That call must
                // come before each print for the value to belong to this register.
                SumPayAllFP -= RestSum;
                #endregion
                #region Запись о печати
                if (IsPrint)
                {
                    Receipts.InsertReceipt((ECodeOperationType)data.TypeOperation, data.DocNumberWithoutPrefix, data.ReceiptNumber, data.DevicePrintType, device.Name, Math.Round(SumPayAllFP, 2), string.Empty);
                    // Выплата слипа УТМ
                    if (!string.IsNullOrWhiteSpace(data.UrlUTM)
                        && !string.IsNullOrWhiteSpace(data.SignUTM)
                        && CurrentSettings_v2.Country == 0) //иначе для казахстана будет получен повторный чек из УТМ
                    {     // для России не отправляется
                        // The slip is printed only after a successful print has been recorded and
                        // only when both UTM values are set.
                        PrintDeviceServiceDoc(bsDevices, ref data, "SlipUTM");
                    }
                }
                #endregion
                return IsPrint;
            }
            catch (Exception Ex)
            {
                AppLogs.MessageLog(Ex, "", ELogStatus.Success, false);
                // Unlike the sale path, an exception here returns false even if printing already
                // succeeded.
                return false;
            }
        }
        /// <summary>
        /// Печатает X отчет (и отчет повтоно)
        /// </summary>
        /// <param name="data"></param>
        /// <param name="device"></param>
        public static bool PrintDeviceX(ref Scripts.DataTemplate data, Devices_v2 device)
        {
            // This method has no try block, so driver exceptions reach the caller.
            bool IsPrint = false;
            // Models with no case, such as the standard printers, return false.
            switch (device.Model)
            {
                case (int)EModelDevice.Альфа_TK_Ф:
                    // Reports pass a null template, since they print no receipt body.
                    using (AlphaTK Nit = new AlphaTK(null, ref data, device.COM, device.BaudRate))
                    {
                        IsPrint = Nit.ReportX();
                    }
                    break;
                case (int)EModelDevice.ATOL_Web_Server:
                    using (ATOLWEB Atol = new ATOLWEB(ref data, null, device.IPPort, device.ID))
                    {
                        IsPrint = Atol.ReportX();
                    }
                    break;
                case (int)EModelDevice.ATOL_DTO_8:
                    IsPrint = ATOLDTO8.ReportX(ref data, device.ID);
                    break;
                case (int)EModelDevice.ATOL_DTO_10:
                    IsPrint = ATOLDTO10.ReportX(ref data);
                    break;
                case (int)EModelDevice.КОРД:
                    using (TitanA KordTitan = new TitanA(ref data, null, device.TimeOut, device.IPPort))
                    {
                        IsPrint = KordTitan.ReportX();
                    }
                    break;
                case (int)EModelDevice.Штрих_ComPort:
                    using (PORT_v2 ShtrihComPort = new PORT_v2(null, data, device))
                    {
                        IsPrint = ShtrihComPort.ReportX();
                    }
                    break;
                case (int)EModelDevice.СПАРК:
                    // VikiPrint_v2 is built without a template. Its result is returned from inside
                    // the using block, which still disposes the driver.
                    using (VikiPrint_v2 Viki = new VikiPrint_v2(device, ref data))
                    {
                        return Viki.ReportX();
                    }
                case (int)EModelDevice.Shtrih_Light:
                    using (ShtrihM ShtrihDriver = new ShtrihM(null, ref data, device.ID, device.IsUnloadDriver))
                    {
                        IsPrint = ShtrihDriver.ReportX();
                    }
                    break;
                case (int)EModelDevice.RISCOM_online:
                case (int)EModelDevice.RISCOM_Drayver:
                    using (Incotex Ikotex = new Incotex(null, ref data, device.COM, "localhost", ((EModelDevice)device.Model).ToString(),
                        device.SerialNumber, device.BaudRate, 50009))
                    {
                        IsPrint = Ikotex.ReportX();
                    }
                    break;
                case (int)EModelDevice.Feliks_RMF:
                    using (Feliks felics = new Feliks(null, ref data, device.COM, device.BaudRate, device.TimeOut))
                    {
                        IsPrint = felics.ReportX();
                    }
                    break;
                case (int)EModelDevice.Epson_ESCPOS:
                    AppLogs.MessageLog("Данное устройство не поддерживает X отчёт.", ELogStatus.Success, true);
                    // True lets a loop over several registers continue past a printer without
                    // reports.
                    return true; // Истина для прохождения цикла
                case (int)EModelDevice.Custom:
                    // FakeDevice gets the data but no template, and its result is returned
                    // directly.
                    using (FakeDevice fakeDevice = new FakeDevice(data, null))
                    {
                        return fakeDevice.ReportX();
                    }
            }
            return IsPrint;

        }
        /// <summary>
        /// Открыть денежный ящик ФР
        /// </summary>
        /// <param name="device"></param>
        public static void OpenDrawer(Devices_v2 device)
        {
            // Only the Альфа_TK_Ф, Штрих_ComPort, Shtrih_Light and Custom cases call a driver. The
            // empty cases and any model not listed do nothing and report nothing.
            switch (device.Model)
            {
                case (int)EModelDevice.Альфа_TK_Ф:
                    // Opening the drawer needs only the port settings, so AlphaTK is built with
                    // its two-argument constructor.
                    using (AlphaTK Nit = new AlphaTK(device.COM, device.BaudRate))
                    {
                        Nit.OpenDrawer();
                    }
                    break;
                case (int)EModelDevice.ATOL_DTO_8:
                    break;
                case (int)EModelDevice.ATOL_DTO_10:
                    break;
                case (int)EModelDevice.КОРД:
                    break;
                case (int)EModelDevice.Штрих_ComPort:
                    // PORT_v2 is given no template and no data, only the device.
                    using (PORT_v2 ShtrihPort = new PORT_v2(null, null, device))
                    {
                        ShtrihPort.OpenDrawer();
                    }
                    break;
                case (int)EModelDevice.Shtrih_Light:
                    // ShtrihM needs only the device ID to open the drawer.
                    using (ShtrihM ShtrihDriver = new ShtrihM(device.ID))
                    {
                        ShtrihDriver.OpenDrawer();
                    }
                    break;
                case (int)EModelDevice.СлужебныйПринтер:
                    break;
                case (int)EModelDevice.ЭтикеточныйПринтер:
                    break;
                case (int)EModelDevice.Epson_ESCPOS:
                    break;
                case (int)EModelDevice.Custom:
                    using (FakeDevice fakeDevice = new FakeDevice(null, null))
                    {
                        fakeDevice.OpenDrawer();
                    }
                    break;
            }
        }
        /// <summary>
        /// Открыть денежный ящик ФР
        /// </summary>
        /// <param name="GUID"></param>
        public static void OpenDrawer(string GUID, BindingSource bsDevices, Scripts.DataTemplate data)
        {
            // This overload first finds the device in bsDevices by GUID and then works like the
            // other overload. It has no cases for the printer-only models, which are empty cases
            // there anyway.
            Devices_v2 device = new Devices_v2(bsDevices);
            device.FindDevice(GUID);
            switch (device.Model)
            {
                case (int)EModelDevice.Альфа_TK_Ф:
                    using (AlphaTK Nit = new AlphaTK(device.COM, device.BaudRate))
                    {
                        Nit.OpenDrawer();
                    }
                    break;
                case (int)EModelDevice.ATOL_DTO_8:
                    break;
                case (int)EModelDevice.ATOL_DTO_10:
                    break;
                case (int)EModelDevice.КОРД:
                    break;
                case (int)EModelDevice.Штрих_ComPort:
                    using (PORT_v2 ShtrihPort = new PORT_v2(null, null, device))
                    {
                        ShtrihPort.OpenDrawer();
                    }
                    break;
                case (int)EModelDevice.Shtrih_Light:
                    using (ShtrihM ShtrihDriver = new ShtrihM(device.ID))
                    {
                        ShtrihDriver.OpenDrawer();
                    }
                    break;
                case (int)EModelDevice.Custom:
                    using (FakeDevice fakeDevice = new FakeDevice(null, null))
                    {
                        fakeDevice.OpenDrawer();
                    }
                    break;
            }
        }
        /// <summary>
        /// Проверяет дату и время устройства
        /// </summary>
        /// <param name="GUID"></param>
        /// <param name="bsDevices"></param>
        /// <param name="data"></param>
        /// <param name="IsCheck">Проверить или установить</param>
        public static bool CheckDateTime(string GUID, BindingSource bsDevices, ref Scripts.DataTemplate data, bool IsCheck = true)
        {
            // IsCheck true calls the driver's CheckDateTime, and false calls ChangeDateTime.
            try
            {
                Devices_v2 device = new Devices_v2(bsDevices);
                // The device is found by the GUID parameter, not by data.DeviceGUID.
                device.FindDevice(GUID);
                switch (device.Model)
                {
                    case (int)EModelDevice.ATOL_DTO_8:
                    case (int)EModelDevice.ATOL_DTO_10:
                        // dto8 is handled through the dto10 driver for date and time.
                        return IsCheck ? ATOLDTO10.CheckDateTime(ref data) : ATOLDTO10.ChangeDateTime(ref data);
                    case (int)EModelDevice.ATOL_Web_Server:
                        ATOLWEB Atol = new ATOLWEB(ref data, null, device.IPPort, device.ID);
                        return IsCheck ? Atol.CheckDateTime() : Atol.ChangeDateTime();
                    case (int)EModelDevice.КОРД:
                    case (int)EModelDevice.СПАРК:
                        // These models report success without contacting the device.
                        return true;
                    case (int)EModelDevice.Штрих_ComPort:
                        // PORT_v2 gets the data but no template for the date work.
                        using (PORT_v2 ShtrihComPort = new PORT_v2(null, data, device))
                        {
                            return IsCheck ? ShtrihComPort.CheckDateTime() : ShtrihComPort.ChangeDateTime();
                        }
                    case (int)EModelDevice.Shtrih_Light:
                        using (ShtrihM ShtrihDriver = new ShtrihM(device.ID, data))
                        {
                            return IsCheck ? ShtrihDriver.CheckDateTime() : ShtrihDriver.ChangeDateTime();
                        }
                    case (int)EModelDevice.СлужебныйПринтер:
                        return true;
                    case (int)EModelDevice.ЭтикеточныйПринтер:
                        return true;
                    case (int)EModelDevice.Epson_ESCPOS:
                        return true;
                    case (int)EModelDevice.Custom:
                        return true;
                    default:
                        // Devices not listed here pass the date check.
                        return true;
                }
            }
            catch (Exception Ex)
            {
                AppLogs.MessageLog(Ex, "Метод [Devices.CheckDateTime]", ELogStatus.Success, false);
                // Apart from a driver's own result, an exception is the only way this method
                // returns false.
                return false;
            }
        }
        /// <summary>
        /// Печатает Z отчет (и отчет повтоно)
        /// </summary>
        /// <param name="data"></param>
        /// <param name="device"></param>
        public static bool PrintDeviceZ(ref Scripts.DataTemplate data, Devices_v2 device)
        {
            // As with X reports, there is no try block, and models with no case return false.
            bool IsPrint = false;
            switch (device.Model)
            {
                case (int)EModelDevice.Альфа_TK_Ф:
                    using (AlphaTK Nit = new AlphaTK(null, ref data, device.COM, device.BaudRate))
                    {
                        IsPrint = Nit.ReportZ(false);
                    }
                    break;
                case (int)EModelDevice.ATOL_Web_Server:
                    using (ATOLWEB Atol = new ATOLWEB(ref data, null, device.IPPort, device.ID))
                    {
                        IsPrint = Atol.ReportZ();
                    }
                    break;
                case (int)EModelDevice.ATOL_DTO_8:
                    IsPrint = ATOLDTO8.ReportZ(ref data, device.ID, false);
                    break;
                case (int)EModelDevice.ATOL_DTO_10:
                    IsPrint = ATOLDTO10.ReportZ(ref data, false);
                    break;
                case (int)EModelDevice.КОРД:
                    using (TitanA KordTitan = new TitanA(ref data, null, device.TimeOut, device.IPPort))
                    {
                        IsPrint = KordTitan.ReportZ();
                    }
                    break;
                case (int)EModelDevice.Штрих_ComPort:
                    using (PORT_v2 ShtrihComPort = new PORT_v2(null, data, device))
                    {
                        IsPrint = ShtrihComPort.ReportZ(false);
                    }
                    break;
                case (int)EModelDevice.СПАРК:
                    using (VikiPrint_v2 Viki = new VikiPrint_v2(device, ref data))
                    {
                        // As in the X report, the СПАРК result is returned from inside the using
                        // block.
                        return Viki.ReportZ(false);
                    }
                case (int)EModelDevice.Shtrih_Light:
                    using (ShtrihM ShtrihDriver = new ShtrihM(null, ref data, device.ID, device.IsUnloadDriver))
                    {
                        IsPrint = ShtrihDriver.ReportZ(false);
                    }
                    break;
                case (int)EModelDevice.RISCOM_online:
                case (int)EModelDevice.RISCOM_Drayver:
                    using (Incotex Ikotex = new Incotex(null, ref data, device.COM, "localhost", ((EModelDevice)device.Model).ToString(),
                        device.SerialNumber, device.BaudRate, 50009))
                    {
                        IsPrint = Ikotex.ReportZ();
                    }
                    break;
                case (int)EModelDevice.Feliks_RMF:
                    using (Feliks felics = new Feliks(null, ref data, device.COM, device.BaudRate, device.TimeOut))
                    {
                        IsPrint = felics.ReportZ(false);
                    }
                    break;
                case (int)EModelDevice.Epson_ESCPOS:
                    AppLogs.MessageLog("Данное устройство не поддерживает Z отчёт.", ELogStatus.Success, true);
                    return true; // Истина для прохождения цикла
                case (int)EModelDevice.Custom:
                    using (FakeDevice fakeDevice = new FakeDevice(data, null))
                    {
                        // The fake device prints an X report for a Z request.
                        return fakeDevice.ReportX();
                    }
            }
            return IsPrint;

        }
        /// <summary>
        /// Печатает чек внесения/выплаты
        /// </summary>
        /// <param name="device"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static bool MoneyInOut(Devices_v2 device, ref Scripts.DataTemplate data)
        {
            // Unlike the report methods, this method catches driver exceptions, logs them and
            // returns false.
            try
            {
                bool IsPrint = false;
                // Most branches set the caller's data to null after the driver call. The
                // RISCOM_Drayver, Epson_ESCPOS, Feliks_RMF, Custom and default branches leave it
                // as it was.
                switch (device.Model)
                {
                    case (int)EModelDevice.Альфа_TK_Ф:
                        using (AlphaTK Nit = new AlphaTK(null, ref data, device.COM, device.BaudRate))
                        {
                            IsPrint = Nit.MoneyInOut(false);
                        }
                        // data is set to null through ref after each device call, so callers must
                        // not use it afterwards.
                        data = null;
                        return IsPrint;
                    case (int)EModelDevice.ATOL_Web_Server:
                        using (ATOLWEB Atol = new ATOLWEB(ref data, null, device.IPPort, device.ID))
                        {
                            IsPrint = Atol.MoneyInOut();
                        }
                        data = null;
                        return IsPrint;
                    case (int)EModelDevice.ATOL_DTO_8:
                        // For dto8 nothing is printed, and false is returned.
                        data = null;
                        return IsPrint;
                    case (int)EModelDevice.ATOL_DTO_10:
                        IsPrint = ATOLDTO10.MoneyInOut(ref data);
                        data = null;
                        return IsPrint;
                    case (int)EModelDevice.КОРД:
                        using (TitanA KordTitan = new TitanA(ref data, null, device.TimeOut, device.IPPort))
                        {
                            IsPrint = KordTitan.MoneyInOut();
                        }
                        data = null;
                        return IsPrint;
                    case (int)EModelDevice.Штрих_ComPort:
                        using (PORT_v2 ShtrihComPort = new PORT_v2(null, data, device))
                        {
                            IsPrint = ShtrihComPort.MoneyInOut();
                        }
                        data = null;
                        return IsPrint;
                    case (int)EModelDevice.СПАРК:
                        using (VikiPrint_v2 Viki = new VikiPrint_v2(device, ref data))
                        {
                            IsPrint = Viki.MoneyInOut();
                        }
                        data = null;
                        return IsPrint;
                    case (int)EModelDevice.Shtrih_Light:
                        // The unload flag is always true here instead of coming from the device.
                        using (ShtrihM ShtrihDriver = new ShtrihM(null, ref data, device.ID, true))
                        {
                            IsPrint = ShtrihDriver.MoneyInOut();
                        }
                        data = null;
                        return IsPrint;
                    case (int)EModelDevice.RISCOM_online:
                        using (Incotex Ikotex = new Incotex(null, ref data, device.COM, "localhost", ((EModelDevice)device.Model).ToString(),
                            device.SerialNumber, device.BaudRate, 50009))
                        {
                            IsPrint = Ikotex.MoneyInOut();
                        }
                        data = null;
                        return IsPrint;
                    // RISCOM_online prints through Incotex, but here RISCOM_Drayver is treated as
                    // unsupported, although the two share a case in the other methods.
                    case (int)EModelDevice.RISCOM_Drayver:
                    case (int)EModelDevice.Epson_ESCPOS:
                        AppLogs.MessageLog("Данное устройство не поддерживает внесение/выплату.", ELogStatus.Success, true);
                        return true; // Истина для прохождения цикла
                    case (int)EModelDevice.Feliks_RMF:
                        using (Feliks felics = new Feliks(null, ref data, device.COM, device.BaudRate, device.TimeOut))
                        {
                            IsPrint = felics.MoneyInOut();
                        }
                        // The Feliks branch leaves data set.
                        return IsPrint;
                    case (int)EModelDevice.Custom:
                        using (FakeDevice fakeDevice = new FakeDevice(data, null))
                        {
                            // FakeDevice gets data without a template, and its result is returned
                            // from inside the using block.
                            return fakeDevice.MoneyInOut();
                        }
                    default:
                        return IsPrint;
                }
            }
            catch (Exception Ex)
            {
                AppLogs.MessageLog(Ex, "", ELogStatus.Success, false);
                // An exception returns false. data stays set when the driver throws before the
                // assignment to null.
                return false;
            }
        }
        /// <summary>
        /// Получить текущий вес с устройства
        /// </summary>
        /// <param name="GUID"></param>
        /// <param name="bsDevices"></param>
        /// <returns></returns>
        public static decimal GetScaleWeight(string GUID, BindingSource bsDevices, decimal price = 0)
        {
            // Sorting by GUID is needed for Find. If the GUID is missing, Find returns -1, and
            // Position then stays on a nearby row.
            bsDevices.Sort = "GUID";
            // If bsDevices is empty, Current is null and the casts below throw. The GUID sort
            // stays on the caller's view after return.
            bsDevices.Position = bsDevices.Find("GUID", GUID);
            //
            string ipAddress = ((DataRowView)bsDevices.Current)["IPPort"].ToString();
            // A blank COMNumber leaves an empty string here, unlike the "COM1" default used by
            // ProgrammingAllScales and CheckDisplayClient.
            string comNumber = string.Empty;
            //
            int deviceType = Convert.ToInt32(((DataRowView)bsDevices.Current).Row["DeviceType"]);
            if (!string.IsNullOrWhiteSpace(((DataRowView)bsDevices.Current).Row["COMNumber"].ToString()))
                comNumber = ((DataRowView)bsDevices.Current).Row["COMNumber"].ToString();
            int baudRate = Convert.ToInt32(((DataRowView)bsDevices.Current).Row["BaudRate"]);
            // A blank ConnectType becomes 0. A blank BaudRate or DeviceType throws, since Convert
            // gets DBNull.
            int.TryParse(((DataRowView)bsDevices.Current)["ConnectType"].ToString(), out int connectionType);
            
            // SPHandler.GetScaleWeight receives the connection type, model number, serial settings
            // and address, and its result is returned unchanged.
            return SPHandler.GetScaleWeight(connectionType, deviceType, comNumber, baudRate, ipAddress);
        }
        /// <summary>
        /// Загрузка товаров в весы
        /// </summary>
        /// <param name="device"></param>
        /// <param name="bsDictionary"></param>
        /// <param name="bsProperties"></param>
        /// <param name="IsShowMessage">Сообщить о завершении задачи</param>
        /// <returns></returns>
        public static bool ProgrammingScale(Devices_v2 device, BindingSource bsDictionary, BindingSource bsProperties, bool IsShowMessage = true)
        {
            // IsLoad stays false for a model with no case, which is then logged as a failed load.
            bool IsLoad = false;
            // device.Model is compared here with EModelScale values, not with EModelDevice.
            switch (device.Model)
            {
                case (int)EModelScale.Massa_K_VPM:
                    // Only the Massa_K_VPM loader gets the weight prefix setting and the CodeInPLU
                    // flag.
                    MassaVPM MassaVPM = new MassaVPM(bsDictionary, bsProperties, CurrentSettings_v2.PrefixWeightMain, device.IPPort, device.IsCodeInPLU);
                    IsLoad = MassaVPM.LoadGoodsScale();
                    break;
                case (int)EModelScale.Massa_R:
                    MassaR MassaR = new MassaR(bsDictionary, bsProperties, device.IPPort);
                    IsLoad = MassaR.LoadGoodsScale();
                    break;
                case (int)EModelScale.CasLP:
                    // CASLP16 is the only loader given both the address and the serial settings,
                    // together with ConnectType.
                    CASLP16 CASLP16 = new CASLP16(bsDictionary, bsProperties, device.IPPort, device.COM, device.BaudRate, device.ConnectType);
                    IsLoad = CASLP16.LoadGoodsScale();
                    break;
                case (int)EModelScale.Digi:
                    // DigiSM100 gets CurrentSettings_v2.PathOffline instead of any device address.
                    DigiSM100 DigiSM100 = new DigiSM100(bsDictionary, bsProperties, CurrentSettings_v2.PathOffline);
                    IsLoad = DigiSM100.LoadGoodsScale();
                    break;
                case (int)EModelScale.Shtrih_PRINT:
                    // ShtrihPrint gets the device ID rather than an address.
                    ShtrihPrint ShtrihPrint = new ShtrihPrint(bsDictionary, bsProperties, device.ID);
                    IsLoad = ShtrihPrint.LoadGoodsScale();
                    break;
                case (int)EModelScale.MetlerToledoII_1_MARTA_DP:
                    // MettlerToledoTiger serves two models. The last argument is false for
                    // MetlerToledoII_1_MARTA_DP and true for MetlerToledoII_2.
                    MettlerToledoTiger MettTiger = new MettlerToledoTiger(bsDictionary, bsProperties, device.IPPort, false);
                    IsLoad = MettTiger.LoadGoodsScale();
                    break;
                case (int)EModelScale.MetlerToledoII_2:
                    MettlerToledoTiger MettTigerV2 = new MettlerToledoTiger(bsDictionary, bsProperties, device.IPPort, true);
                    IsLoad = MettTigerV2.LoadGoodsScale();
                    break;
            }
            if (IsLoad)
                AppLogs.MessageLog("Выгрузка товаров в весы успешно завершена", ELogStatus.Success, IsShowMessage);
            else
                AppLogs.MessageLog("Не удалось корректно завершить выгрузку товаров в весы", ELogStatus.Error, IsShowMessage);
            return IsLoad;
        }
        /// <summary>
        /// Загружает все подключённые весы
        /// </summary>
        /// <param name="bsDictionary"></param>
        /// <param name="bsDevices"></param>
        /// <param name="bsTempProperties"></param>
        /// <param name="IsShowMessage">Сообщить о завершении задачи</param>
        public static void ProgrammingAllScales(BindingSource bsDictionary, BindingSource bsDevices, BindingSource bsTempProperties = null, bool IsShowMessage = true)
        {
            // This replaces any filter already on bsDevices and does not restore it.
            bsDevices.Filter = string.Format("GroupID = {0} AND Status = True", (int)EDeviceType.Scale); //Выбранные для проведения операций весы
            // With no active scales, the method returns without logging anything.
            if (bsDevices.Count == 0)
                return;
            // Copies keep the filters set below from changing the caller's dictionary and property
            // views.
            System.Data.DataTable dtTempDictionary = ((System.Data.DataTable)bsDictionary.DataSource).Copy();
            BindingSource bsTempDict = new BindingSource();
            BindingSource bsTemplProp = new System.Windows.Forms.BindingSource();
            bsTempDict.DataSource = dtTempDictionary;
            // Without bsTempProperties, all properties are loaded from Good_v2.GetAllProperties.
            // Otherwise a copy of the given table is used.
            bsTemplProp.DataSource = bsTempProperties == null ? Good_v2.GetAllProperties() : ((System.Data.DataTable)bsTempProperties.DataSource).Copy();
            //
            EModelScale eScaleModel;
            string printGroups;
            bool isLoad;
            bool IsCodeInPLU;
            // The loop walks the filtered view, so only active scales are loaded, one after
            // another.
            foreach (DataRowView drvDevices in bsDevices)
            {
                // Parsing fails for a DeviceType that is not an EModelScale value and ends the
                // whole loop with an exception.
                eScaleModel = (EModelScale)Enum.Parse(typeof(EModelScale), drvDevices["DeviceType"].ToString());
                printGroups = drvDevices["PrintGroups"].ToString();
                string deviceName = drvDevices["Name"].ToString();
                string deviceID = drvDevices["DeviceID"].ToString(); //Используется только для СервисПринтЕР типа весов
                string tcpIpAddress = drvDevices["IPPort"].ToString();
                // Convert.ToBoolean throws on a blank CodeInPLU, which ends the whole loop with an
                // exception.
                IsCodeInPLU = Convert.ToBoolean(drvDevices["CodeInPLU"]);
                int.TryParse(drvDevices["ConnectType"].ToString(), out int connectType);
                // A blank COMNumber falls back to "COM1".
                string comPort = "COM1";
                if (!string.IsNullOrWhiteSpace(drvDevices["COMNumber"].ToString()))
                    comPort = drvDevices["COMNumber"].ToString();
                // BaudRate must be set for every active scale, because Convert.ToInt32 throws on a
                // blank value.
                int baudRate = Convert.ToInt32(drvDevices["BaudRate"]);
                // A blank or non-numeric PriceGroupID becomes 0 and keeps the current goods
                // source.
                int.TryParse(drvDevices["PriceGroupID"].ToString(), out int priceGroupID);

                // Once a price group replaces the data source, later devices without a price group
                // keep using that replaced table, not the original copy.
                if (priceGroupID != 0)      // Загрузка из выбранного типа цен
                {
                    // Goods for this price group are loaded into a fresh DataSet, and its Goods
                    // table becomes the source of bsTempDict.
                    DataSet dataSet = new System.Data.DataSet();
                    dataSet.Tables.Add("Goods");
                    Good_v2.GetGoods(dataSet, 1, priceGroupID == 0 ? (int)EPriceGroup.Retail : priceGroupID);
                    bsTempDict.DataSource = dataSet.Tables["Goods"];
                }
                // Выгрузка только весовых товаров (в них содержится префикс 'wc')
                if (printGroups == "0" || string.IsNullOrWhiteSpace(printGroups))
                    bsTempDict.Filter = "Barcode LIKE '%wc%' AND Status > 0";
                else
                    bsTempDict.Filter = string.Format("GroupID IN ({0}) AND Barcode LIKE '%wc%' AND Status > 0", printGroups);
                // At this point bsTempDict shows only active goods whose barcode contains "wc".
                // The filter is set again for each scale. For example, PrintGroups "3,5" gives
                // GroupID IN (3,5) AND Barcode LIKE '%wc%' AND Status > 0.
                switch (eScaleModel)
                {
                    case EModelScale.Massa_K_VPM:
                        MassaVPM MassaVPM = new MassaVPM(bsTempDict, bsTemplProp, CurrentSettings_v2.PrefixWeightMain, tcpIpAddress, IsCodeInPLU);
                        isLoad = MassaVPM.LoadGoodsScale();
                        break;
                    case EModelScale.Massa_R:
                        MassaR MassaR = new MassaR(bsTempDict, bsTemplProp, tcpIpAddress);
                        isLoad = MassaR.LoadGoodsScale();
                        break;
                    case EModelScale.CasLP:
                        CASLP16 CASLP16 = new CASLP16(bsTempDict, bsTemplProp, tcpIpAddress, comPort, baudRate, connectType);
                        isLoad = CASLP16.LoadGoodsScale();
                        break;
                    case EModelScale.Digi:
                        DigiSM100 DigiSM100 = new DigiSM100(bsTempDict, bsTemplProp, CurrentSettings_v2.PathOffline);
                        isLoad = DigiSM100.LoadGoodsScale();
                        break;
                    case EModelScale.Shtrih_PRINT:
                        ShtrihPrint ShtrihPrint = new ShtrihPrint(bsTempDict, bsTemplProp, deviceID);
                        isLoad = ShtrihPrint.LoadGoodsScale();
                        break;
                    case EModelScale.MetlerToledoII_1_MARTA_DP:
                        MettlerToledoTiger MettTiger = new MettlerToledoTiger(bsTempDict, bsTemplProp, tcpIpAddress, false);
                        isLoad = MettTiger.LoadGoodsScale();
                        break;
                    case EModelScale.MetlerToledoII_2:
                        MettlerToledoTiger MettTigerV2 = new MettlerToledoTiger(bsTempDict, bsTemplProp, tcpIpAddress, true);
                        isLoad = MettTigerV2.LoadGoodsScale();
                        break;
                    default:
                        // Unknown models are skipped with no log entry.
                        continue;
                }
                // Each scale is logged separately under its name, and a failed scale does not stop
                // the rest.
                if (isLoad)
                    AppLogs.MessageLog("Выгрузка товаров в весы [" + deviceName + "] успешно завершена", ELogStatus.Success, IsShowMessage);
                else
                    AppLogs.MessageLog("Не удалось корректно завершить выгрузку товаров в весы [" + deviceName + "]", ELogStatus.Error, IsShowMessage);
            }
        }
        /// <summary>
        /// Загрузка всех подключённых кассовых аппаратов
        /// </summary>
        /// <param name="bsDictionary"></param>
        /// <param name="bsDevices"></param>
        /// <param name="bsGoodProperty"></param>
        public static void ProgrammingDevice(BindingSource bsDictionary, BindingSource bsDevices, BindingSource bsGoodProperty)
        {
            // Unlike the scale loader, this filter does not check Status, so inactive fiscal
            // printers are included. The filter stays on the caller's view.
            bsDevices.Filter = string.Format("GroupID = {0}", (int)EDeviceType.FiscalPrinter);
            if (bsDevices.Count == 0)
            {
                AppLogs.MessageLog("Отсутствуют доступные устройства.", ELogStatus.Success, true);
                return;
            }
            bool IsLoadGoods = false;
            // One empty DataTemplate is shared by every device in the loop.
            Scripts.DataTemplate data = new Scripts.DataTemplate();
            foreach (DataRowView drv in bsDevices)
            {
                IsLoadGoods = false;
                // Devices_v2 is built over the same bsDevices being iterated and then located by
                // this row's GUID.
                Devices_v2 device = new Devices_v2(bsDevices);
                device.FindDevice(drv["GUID"].ToString());
                //
                switch (device.Model)
                {
                    // Only Штрих_ComPort exports goods. Every other model keeps IsLoadGoods false
                    // and is logged as a failed load, so, for example, an ATOL_DTO_10 device
                    // produces the failure message.
                    case (int)EModelDevice.Альфа_TK_Ф:
                        break;
                    case (int)EModelDevice.ATOL_Web_Server:
                        break;
                    case (int)EModelDevice.ATOL_DTO_8:
                        break;
                    case (int)EModelDevice.ATOL_DTO_10:
                        break;
                    case (int)EModelDevice.КОРД:
                        break;
                    case (int)EModelDevice.Штрих_ComPort:
                        using (PORT_v2 ShtrihComPort = new PORT_v2(null, data, device))
                        {
                            IsLoadGoods = ShtrihComPort.ExportGoods(bsDictionary, bsGoodProperty);
                        }
                        break;
                    case (int)EModelDevice.Shtrih_Light:
                        break;
                    default:
                        break;
                }
                if (IsLoadGoods)
                    AppLogs.MessageLog("Загрузка товаров в [" + device.Name + "] успешно завершена", ELogStatus.Success, true);
                else
                    AppLogs.MessageLog("Не удалось корректно завершить выгрузку товаров в [" + device.Name + "]", ELogStatus.Error, true);
            }
        }
        /// <summary>
        /// Отправляет текст на устройство отображения для клиента
        /// </summary>
        /// <param name="devicesCOM"></param>
        public static void SendTextDisplayClient(List<DevicesCOM> devicesCOM, System.Threading.CancellationToken token, string MessageLine1, string MessageLine2, bool IsClear = true)
        {
            // One try covers the whole loop, so an exception on one display stops the text from
            // reaching the displays after it.
            try
            {
                //
                foreach (DevicesCOM itemDevice in devicesCOM)
                {
                    // TypeDevice is compared with EModelDisplayClient values. The QR model has no
                    // case here and is served by SendTextDisplayQR.
                    switch (itemDevice.TypeDevice)
                    {
                        case (int)EModelDisplayClient.ATOL_PD2800_EPSON:
                            // PD2800 text is sent only after fonts have loaded; otherwise the
                            // device is skipped, and this is logged as success.
                            if (!itemDevice.IsLoadFont)
                            {
                                AppLogs.MessageLog("Шрифты ещё не загружены. Передача текста не возможна", ELogStatus.Success, false);
                                break;
                            }
                            using (ATOL_PD2800_EPSON display = new ATOL_PD2800_EPSON(itemDevice))
                            {
                                // Only this model receives IsClear and the cancellation token.
                                display.SendText(MessageLine1, MessageLine2, IsClear, token);
                            }
                            break;
                        case (int)EModelDisplayClient.SHTRIH_T_D3:
                            // The SHTRIH_T_D3 display is opened by DeviceNumber alone and receives
                            // just the two lines.
                            using (SHTRIH_T_D3 display = new SHTRIH_T_D3(itemDevice.DeviceNumber))
                            {
                                display.SendText(MessageLine1, MessageLine2);
                            }
                            break;
                    }
                }
            }
            catch (Exception Ex)
            {
                AppLogs.MessageLog(Ex, "", ELogStatus.Success, false);
            }
        }
        /// <summary>
        /// Отправляет текст QR-кода на устройство отображения для клиента
        /// </summary>
        /// <param name="devicesCOM"></param>
        public static void SendTextDisplayQR(List<DevicesCOM> devicesCOM, System.Threading.CancellationToken token, string MessageLine1, bool IsClear = true)
        {
            // As in SendTextDisplayClient, one try covers all displays.
            try
            {
                //
                foreach (DevicesCOM itemDevice in devicesCOM)
                {
                    // Only MERTECH_QR_PAY devices are handled here. Other display types in the
                    // list are passed over.
                    switch (itemDevice.TypeDevice)
                    {
                        case (int)EModelDisplayClient.MERTECH_QR_PAY:
                            using (MertechQrPay display = new MertechQrPay(itemDevice))
                            {
                                display.SendText(MessageLine1, false, token);
                            }
                            break;
                    }
                }
            }
            catch (Exception Ex)
            {
                AppLogs.MessageLog(Ex, "", ELogStatus.Success, false);
            }
        }
        /// <summary>
        /// Загружает шрифты в устройство отображения для клиента
        /// </summary>
        /// <param name="devicesCOM"></param>
        /// <returns></returns>
        public async static Task<bool> LoadFontDisplayClientAsync(DevicesCOM devicesCOM)
        {
            // Only ATOL_PD2800_EPSON loads fonts. The other display types, and unknown ones,
            // report true at once.
            try
            {
                switch (devicesCOM.TypeDevice)
                {
                    case (int)EModelDisplayClient.ATOL_PD2800_EPSON:
                        using (ATOL_PD2800_EPSON display = new ATOL_PD2800_EPSON(devicesCOM))
                        {
                            // The await sits inside the using block, so the display is disposed
                            // only after loading finishes.
                            return await display.LoadFontAsync();
                        }
                    case (int)EModelDisplayClient.SHTRIH_T_D3:
                        return true;
                    case (int)EModelDisplayClient.MERTECH_QR_PAY:
                        return true;
                }
                return true;
            }
            catch (Exception Ex)
            {
                AppLogs.MessageLog(Ex, "", ELogStatus.Success, false);
                // This false leaves IsLoadFont false in CheckDisplayClient, so
                // SendTextDisplayClient later skips that display.
                return false;
            }
        }
        /// <summary>
        /// Проверяет устройства для отображения для клиента
        /// </summary>
        public static async void CheckDisplayClient(BindingSource bsDevices, List<DevicesCOM> devicesCOM)
        {
            // As an async void method this cannot be awaited. The caller regains control at the
            // first font load, and devicesCOM keeps growing after that.
            string filterDevice = string.Format("GroupID = {0} AND Status = true", (int)EDeviceType.DisplayClient);
            //
            bsDevices.Filter = filterDevice;
            // The display filter replaces the caller's filter, so only active displays are opened.
            if (bsDevices.Count == 0)
                return;
            foreach (DataRowView row in bsDevices)
            {
                // A blank COMNumber falls back to "COM1".
                string deviceCOM = "COM1";
                // DeviceType, BaudRate and TimeOut are converted with Convert.ToInt32, so a blank
                // value in any of them throws.
                int eModelDisplayClient = Convert.ToInt32(row["DeviceType"]);
                if (!string.IsNullOrWhiteSpace(row["COMNumber"].ToString()))
                    deviceCOM = row["COMNumber"].ToString();
                int deviceBaudRate = Convert.ToInt32(row["BaudRate"]);
                int deviceTimeOut = Convert.ToInt32(row["TimeOut"]);
                bool isTempLoadFont = false;
                // When the saved flag is false, the display is treated as needing no fonts, and
                // IsLoadFont becomes true without a load. When it is true, fonts are loaded, and
                // IsLoadFont takes the load result.
                bool.TryParse(row["IsLoadFont"].ToString(), out isTempLoadFont);
                // A blank or non-numeric DeviceID gives display number 0.
                int.TryParse(row["DeviceID"].ToString(), out int deviceNumber);
                //
                DevicesCOM itemDevice = new DevicesCOM(deviceCOM, deviceBaudRate, deviceTimeOut
                , eModelDisplayClient, false, deviceNumber);
                // Advertising holds two lines separated by ';'; anything after the second part is
                // ignored.
                itemDevice.AdvertisingText1 = row["Advertising"].ToString().Split(';')[0];
                // For example, "Welcome;Open daily;extra" gives "Welcome" and "Open daily". Text
                // without ';' fills only the first line.
                itemDevice.AdvertisingText2 = row["Advertising"].ToString().Split(';').Length > 1
                    ? row["Advertising"].ToString().Split(';')[1] : string.Empty;
                // Displays whose port fails to open are not added to the list.
                if (!itemDevice.OpenPortSpecial())
                    continue;
                //
                itemDevice.IsLoadFont = isTempLoadFont ? await LoadFontDisplayClientAsync(itemDevice) : true;
                //
                devicesCOM.Add(itemDevice);
            }
            // An early return on an empty list leaves the display filter applied.
            bsDevices.RemoveFilter();
        }
        #endregion
    }
}
