using System.Collections.Generic;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Настройки поиска-фильтра справочника (окно FFilterOptions), сохраняются вместе с окном справочника
    /// </summary>
    public partial class FormDictionary
    {
        /// <summary>Колонки, по которым ищет фильтр</summary>
        public List<string> ColumnsForFilter { get; set; }
        public bool IsFindBarcodes { get; set; }
        public bool IsFindWithGroups { get; set; }
        public bool IsFindAdvBarcodes { get; set; }
        public bool IsFindBarcodeAttributes { get; set; }
        public bool IsBarcodesContains { get; set; }
        public bool IsFindMultipleWords { get; set; }
        /// <summary>Сколько записей показывает поиск (10..5000)</summary>
        public int FindCount { get; set; }
        public bool IsResetFilter { get; set; }
    }
}
