using System.Collections.Generic;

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
        public string LinkedGUID { get; set; }
        public int CodePage { get; set; }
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
