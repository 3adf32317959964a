/*
 * Holds a receipt template as header, detail and footer lists of numbered text rows, plus its
 * print font settings. Clone makes its copy by serializing the template to JSON and reading it
 * back.
 */
using System;
using System.Collections.Generic;

namespace LormeVan.DeviceManager
{
    public class TemplateReceipt
    {
        public string Name { get; set; }
        public string Guid { get; set; }
        public int Language { get; set; }
        public EReceiptTemplateType Type { get; set; }
        /// <summary>
        /// These three row lists start out null, since nothing here creates them, so callers must
        /// assign them before adding rows.
        /// </summary>
        public List<TemplateRow> Header { get; set; }
        public List<TemplateRow> Detail { get; set; }
        public List<TemplateRow> Footer { get; set; }
        /// <summary>Шрифт печати шаблона (форма настройки устройства)</summary>
        public string FontName { get; set; } = "Courier New";
        public float FontSize { get; set; } = 8.25f;

        /// <summary>Копия шаблона (строки копируются)</summary>
        public TemplateReceipt Clone() => Newtonsoft.Json.JsonConvert.DeserializeObject<TemplateReceipt>(Newtonsoft.Json.JsonConvert.SerializeObject(this));
    }
    public class TemplateRow
    {
        public int Number { get; set; }
        public string Line { get; set; }
    }
}
