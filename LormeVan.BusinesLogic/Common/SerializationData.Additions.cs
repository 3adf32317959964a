using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LormeVan.BusinesLogic
{
    public partial class SerializationData
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public FormReportPreview_v2 FormReportPreview_v2 { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public FormServiceReport FormServiceReport { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public FormExport1CRussia FormExport1CRussia { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public FormExport1CKazakhstan FormExport1CKazakhstan { get; set; }
    }

    /// <summary>
    /// Фильтры журнала действий
    /// </summary>
    public class FormServiceReport
    {
        public List<ListValue> ListValues { get; set; }
    }

    /// <summary>
    /// Фильтры и настройки окна выгрузки в 1С (Россия)
    /// </summary>
    public class FormExport1CRussia
    {
        public DateTime DateStart { get; set; }
        public DateTime DateEnd { get; set; }
        public ListValue ListObjects { get; set; }
        public ListValue ListOpertype { get; set; }
        /// <summary>Организация документа: 0 - по товару, 1 - по объекту</summary>
        public int SettingsOrganizations { get; set; }
        public string PathOut { get; set; }
        public string ExportFormat { get; set; }
        public bool SplitObject { get; set; }
        public bool SplitDate { get; set; }
        public bool IsFiscalSale { get; set; }
    }

    /// <summary>
    /// Фильтры и папка окна выгрузки в 1С (Казахстан)
    /// </summary>
    public class FormExport1CKazakhstan
    {
        public DateTime DateStart { get; set; }
        public DateTime DateEnd { get; set; }
        public ListValue ListObjects { get; set; }
        public string PathOut { get; set; }
    }
}
