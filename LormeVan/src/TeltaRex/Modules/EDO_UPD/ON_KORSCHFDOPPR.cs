using System.Xml.Serialization;

// The FNS universal correction document (УКД, file ON_KORSCHFDOPPR) as fOpenXML reads it: the corrected invoices,
// the lines' quantity and price after the correction, and the total of the decrease.
namespace LormeVan.TeltaRex.Modules.EDO_Platforma
{
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class Файл
    {
        public ФайлДокумент Документ { get; set; }
    }

    public class ФайлДокумент
    {
        public ФайлДокументСвКСчФ СвКСчФ { get; set; }
        public ФайлДокументТаблКСчФ ТаблКСчФ { get; set; }
    }

    public class ФайлДокументСвКСчФ
    {
        [XmlAttribute]
        public string НомерКСчФ { get; set; }
        [XmlElement("СчФ")]
        public ФайлДокументСвКСчФСчФ[] СчФ { get; set; }
    }

    public class ФайлДокументСвКСчФСчФ
    {
        [XmlAttribute]
        public string НомерСчФ { get; set; }
        [XmlAttribute]
        public string ДатаСчФ { get; set; }
    }

    public class ФайлДокументТаблКСчФ
    {
        [XmlElement("СведТов")]
        public ФайлДокументТаблКСчФСведТов[] СведТов { get; set; }
        public ФайлДокументТаблКСчФВсего ВсегоУм { get; set; }
    }

    public class ФайлДокументТаблКСчФСведТов
    {
        [XmlAttribute]
        public decimal КолТовПосле { get; set; }
        [XmlAttribute]
        public decimal ЦенаТовПосле { get; set; }
    }

    public class ФайлДокументТаблКСчФВсего
    {
        [XmlAttribute]
        public decimal СтТовУчНалВсего { get; set; }
    }
}
