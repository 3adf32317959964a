using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Xml.Serialization;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.Models.Devices_v3;
using Newtonsoft.Json;
using ZalvaLio.Models;
using static LormeVan.DeviceManager.Scripts;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Поля устройства в файле Devices.xml (v2), которые переносятся в Devices.json (DeviceMapper_v3) и задаются в формах настройки.
    /// </summary>
    public partial class Devices_v2
    {
        public Devices_v2()
        {
        }

        /// <summary>Параметры связи на время правки в форме настройки (FDevicesEdit_v3 копирует их из полей устройства и обратно).</summary>
        [XmlIgnore, JsonIgnore]
        public Connection Connection { get; set; }

        static List<Devices_v2> allDevices;

        /// <summary>Все устройства из Devices.xml (справочник оборудования).</summary>
        public static List<Devices_v2> AllDevices
        {
            get
            {
                if (allDevices == null)
                    Load();
                return allDevices;
            }
        }

        /// <summary>Чтение Devices.xml в AllDevices и реестра v3 (Devices.json).</summary>
        public static void Load()
        {
            allDevices = new List<Devices_v2>();
            try
            {
                string path = DevicesRegistry.GetDevicesXmlPath();
                if (File.Exists(path))
                    allDevices = Serializing_v2.DeserializeFromXmlString<TeltaRex>(File.ReadAllText(path))?.Devices ?? allDevices;
            }
            catch (System.Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Devices_v2.Load]", ELogStatus.Error, false);
            }
            DevicesRegistry.Load();
        }

        /// <summary>Запись AllDevices в Devices.xml и в реестр v3 (Devices.json), которым пользуются драйверы.</summary>
        public static void Save()
        {
            Serializing_v2.SerializeXmlFile(new TeltaRex(AllDevices), DevicesRegistry.GetDevicesXmlPath());
            DevicesRegistry.SyncFromV2(AllDevices);
            DevicesRegistry.Save();
        }

        /// <summary>Перечитать шаблоны чеков.</summary>
        public static void GetTemplates() => PrinterService.LoadTemplates();

        /// <summary>Список кодовых страниц.</summary>
        public static List<ItemSimple> CodePages => DeviceUiCatalog.CodePages;

        /// <summary>Список драйверов контроллеров.</summary>
        public static List<DeviceItem> Controllers => ControllerService.Controllers;

        /// <summary>Вес с активных весов.</summary>
        public static decimal GetWeight(decimal price = 0) => ScaleService.GetWeight(price);

        /// <summary>POS-терминал оплаты по СБП.</summary>
        public bool IsSBP => GroupID == EDeviceType.Pos && PosService.IsSbp(Model);

        /// <summary>Сбор данных чека; оплаты - из opData.dtPayClientSum.</summary>
        public static void ReceiptDataCollection(DataTemplate data, OperationData opData, int DocNumber, decimal TotalSaleSum) =>
            ReceiptDataCollection(data, opData, opData.dtPayClientSum, DocNumber, TotalSaleSum);

        /// <summary>Печать чека коррекции.</summary>
        public bool ReceiptCorrect(DataTemplate data) => PrinterService.ReceiptCorrect(data);

        /// <summary>Открыть денежный ящик.</summary>
        public void OpenDrawer() => PrinterService.OpenDrawer(DeviceMapper_v3.ToV3(this) as PrinterDevice);

        /// <summary>Тестовое включение/выключение мест контроллером.</summary>
        public void ControllerTest(bool isEnabled) => ControllerService.Test(DeviceMapper_v3.ToV3(this) as ControllerDevice, isEnabled);

        /// <summary>Выгрузка товаров в весы (товары берёт ScaleService).</summary>
        public Task<bool> ProgrammingScaleAsync(DataTemplate data)
        {
            SetResponse(data.Response);
            return ScaleService.ProgrammingAsync(DeviceMapper_v3.ToV3(this) as ScaleDevice, data);
        }

        /// <summary>Печать служебного документа (тип шаблона не выбирает шаблон: как docName по умолчанию).</summary>
        public Task<bool> PrintServiceDocAsync(DataTemplate data, EReceiptTemplateType templateType) => PrintServiceDocAsync(data);

        /// <summary>
        /// Строка устройства в таблице устройств (Devices.GetDevices), которую правят FPOSEdit, FUTMEdit и
        /// FDisplayClientEdit, открытые из справочника оборудования: bsDevices стоит на строке с GUID устройства,
        /// в неё переносятся поля, которые в Devices.xml записаны под другими именами. Возвращает false, если строки
        /// нет (новое устройство); после сохранения формы GetDevice читает строку обратно в устройство.
        /// </summary>
        public bool FindLegacyRow()
        {
            // Devices.xml written by Save has no schema, so the table reads its number columns back as text, which the
            // editors' lists (FUTMEdit: objects, VAT groups, tax systems by their number ID) do not find: typed as the table is made
            var table = Devices.GetDevices;
            var typed = table.Clone();
            foreach (var name in new[] { "ObjectID", "VatGroupID", "TaxSystem" })
                typed.Columns[name].DataType = typeof(int);
            foreach (System.Data.DataRow source in table.Rows)
                typed.ImportRow(source);
            // in the table's place in its data set, which names the file's root when the editor writes it back
            var dataSet = table.DataSet;
            dataSet.Tables.Remove(table);
            dataSet.Tables.Add(typed);
            bsDevices = new System.Windows.Forms.BindingSource { DataSource = typed };
            int position = bsDevices.Find("GUID", GUID);
            if (position < 0) return false;
            bsDevices.Position = position;
            var row = (System.Data.DataRowView)bsDevices.Current;
            row["GroupID"] = (int)GroupID;
            row["DeviceType"] = Model;
            row["DeviceID"] = ID;
            row["COMNumber"] = COM ?? COMNumber;
            row.EndEdit();
            return true;
        }

        /// <summary>
        /// Группа устройства в Devices.xml: Save пишет её имя, таблица устройств (Devices.GetDevices, которую пишут
        /// FDictionarySpecial и формы FPOSEdit, FUTMEdit, FDisplayClientEdit) - её номер; читается и то, и другое.
        /// </summary>
        [XmlElement("GroupID"), JsonIgnore]
        public string GroupIDXml
        {
            get => GroupID.ToString();
            set => GroupID = (EDeviceType)System.Enum.Parse(typeof(EDeviceType), value);
        }

        /// <summary>COM-порт (старое имя поля)</summary>
        public string COMNumber { get; set; }

        #region Принтеры
        public string VersionFFD { get; set; }
        public string TemplateNotFiscal { get; set; }
        public string TemplatePrecheque { get; set; }
        public string TemplateService { get; set; }
        public string TemplateFixation { get; set; }
        public string TemplateGoodReceipt { get; set; }
        public List<TemplateReceipt> Templates { get; set; } = new List<TemplateReceipt>();
        public int AskPrint { get; set; }
        public bool IsPrintReport { get; set; }
        public bool IsCut { get; set; }
        public string LinkedGUID { get; set; } = "0";
        public int CodePage { get; set; } = DeviceUiCatalog.DefaultCodePage;
        public int PayType { get; set; }
        public int WidthPaper { get; set; }
        public int RightMargin { get; set; }
        public int LeftMargin { get; set; }
        public int OrganizationID { get; set; }
        #endregion

        #region Весы
        public int Divider { get; set; } = 1000;
        public string PathFolder { get; set; }
        public bool IsExportFile { get; set; }
        #endregion

        #region Сканеры, дисплеи
        public int Suffix { get; set; }
        public int KeyForGsSymbol { get; set; }
        public int Brightness { get; set; } = 4;
        public string Advertising { get; set; }
        public bool IsLoadFont { get; set; }
        #endregion

        #region УТМ, ЭДО, ЭПД
        public bool UseUTMSale { get; set; }
        public int ObjectID { get; set; }
        public int VatGroupID { get; set; } = 4;
        public string INN_Org { get; set; }
        public string EDOProvider { get; set; }
        public string EDOSert { get; set; }
        public int EDOMarkType { get; set; }
        public string EDONewGoodGroup { get; set; }
        public bool EDOGroupAllocate { get; set; }
        public string EDOLogin { get; set; }
        public string EDOPassword { get; set; }
        public string EDOGuid { get; set; }
        public bool IsMCHD { get; set; }
        public bool EDOIsTestContur { get; set; }
        #endregion
    }
}
