using System;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

// The FNS universal transfer document (УПД, file ON_NSCHFDOPPR) as the EDO document window (fOpenXML) reads it:
// only the elements and attributes it uses, under the format's names. Elements the format lets be one of several
// (ИдСв, Адрес, СумНалВсего, НомСредИдентТов) are read into Item/Items, as XmlSerializer's choice members.
namespace ON_NSCHFDOPPR
{
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class Файл
    {
        [XmlAttribute]
        public string ИдФайл { get; set; }
        public ФайлДокумент Документ { get; set; }
    }

    public class ФайлДокумент
    {
        public ФайлДокументСвСчФакт СвСчФакт { get; set; }
        public ФайлДокументТаблСчФакт ТаблСчФакт { get; set; }
        [XmlElement("Подписант")]
        public ФайлДокументПодписант[] Подписант { get; set; }
    }

    public class ФайлДокументСвСчФакт
    {
        [XmlAttribute]
        public string НомерСчФ { get; set; }
        [XmlAttribute]
        public string ДатаСчФ { get; set; }
        public ФайлДокументСвСчФактИспрСчФ ИспрСчФ { get; set; }
        [XmlElement("СвПрод")]
        public УчастникТип[] СвПрод { get; set; }
    }

    public class ФайлДокументСвСчФактИспрСчФ
    {
        [XmlAttribute]
        public string НомИспрСчФ { get; set; }
        [XmlAttribute]
        public string ДатаИспрСчФ { get; set; }
        [XmlAttribute]
        public ФайлДокументСвСчФактИспрСчФДефНомИспрСчФ ДефНомИспрСчФ { get; set; }
        [XmlIgnore]
        public bool ДефНомИспрСчФSpecified { get; set; }
        [XmlAttribute]
        public ФайлДокументСвСчФактИспрСчФДефДатаИспрСчФ ДефДатаИспрСчФ { get; set; }
        [XmlIgnore]
        public bool ДефДатаИспрСчФSpecified { get; set; }
    }

    /// <summary>"-" - исправления нет</summary>
    public enum ФайлДокументСвСчФактИспрСчФДефНомИспрСчФ
    {
        [XmlEnum("-")]
        Item,
    }

    /// <summary>"-" - исправления нет</summary>
    public enum ФайлДокументСвСчФактИспрСчФДефДатаИспрСчФ
    {
        [XmlEnum("-")]
        Item,
    }

    public class ФайлДокументПодписант
    {
        [XmlAttribute]
        public string ОблПолн { get; set; }
        [XmlAttribute]
        public string Статус { get; set; }
    }

    public class УчастникТип
    {
        public УчастникТипИдСв ИдСв { get; set; }
        public АдресТип Адрес { get; set; }
    }

    public class УчастникТипИдСв
    {
        [XmlElement("СвИП", typeof(СвИПТип))]
        [XmlElement("СвЮЛУч", typeof(УчастникТипИдСвСвЮЛУч))]
        public object Item { get; set; }
    }

    public class УчастникТипИдСвСвЮЛУч
    {
        [XmlAttribute]
        public string НаимОрг { get; set; }
        [XmlAttribute]
        public string ИННЮЛ { get; set; }
        [XmlAttribute]
        public string КПП { get; set; }
    }

    public class СвИПТип
    {
        [XmlAttribute]
        public string ИННФЛ { get; set; }
        public ФИОТип ФИО { get; set; }
    }

    public class ФИОТип
    {
        [XmlAttribute]
        public string Фамилия { get; set; }
        [XmlAttribute]
        public string Имя { get; set; }
        [XmlAttribute]
        public string Отчество { get; set; }
    }

    public class АдресТип
    {
        [XmlElement("АдрИнф", typeof(АдрИнфТип))]
        [XmlElement("АдрРФ", typeof(АдрРФТип))]
        public object Item { get; set; }
    }

    public class АдрРФТип
    {
        [XmlAttribute]
        public string Индекс { get; set; }
        [XmlAttribute]
        public string КодРегион { get; set; }
        [XmlAttribute]
        public string Район { get; set; }
        [XmlAttribute]
        public string Город { get; set; }
        [XmlAttribute]
        public string Улица { get; set; }
        [XmlAttribute]
        public string Дом { get; set; }
        [XmlAttribute]
        public string Корпус { get; set; }
    }

    public class АдрИнфТип
    {
        [XmlAttribute]
        public string КодСтр { get; set; }
        [XmlAttribute]
        public string АдрТекст { get; set; }
    }

    public class ФайлДокументТаблСчФакт
    {
        [XmlElement("СведТов")]
        public ФайлДокументТаблСчФактСведТов[] СведТов { get; set; }
        public ФайлДокументТаблСчФактВсегоОпл ВсегоОпл { get; set; }
    }

    public class ФайлДокументТаблСчФактВсегоОпл
    {
        [XmlAttribute]
        public decimal СтТовУчНалВсего { get; set; }
        public СумНДСТип СумНалВсего { get; set; }
    }

    public class СумНДСТип
    {
        [XmlElement("БезНДС", typeof(string))]
        [XmlElement("СумНал", typeof(decimal))]
        public object Item { get; set; }
    }

    public class ФайлДокументТаблСчФактСведТов
    {
        [XmlAttribute]
        public string НомСтр { get; set; }
        [XmlAttribute]
        public string НаимТов { get; set; }
        [XmlAttribute]
        public decimal КолТов { get; set; }
        [XmlAttribute]
        public ФайлДокументТаблСчФактСведТовНалСт НалСт { get; set; }
        [XmlAttribute]
        public decimal СтТовУчНал { get; set; }
        [XmlElement("ИнфПолФХЖ2")]
        public ТекстИнфТип[] ИнфПолФХЖ2 { get; set; }
        public ФайлДокументТаблСчФактСведТовДопСведТов ДопСведТов { get; set; }
    }

    /// <summary>Налоговая ставка строки (значение атрибута НалСт)</summary>
    public enum ФайлДокументТаблСчФактСведТовНалСт
    {
        [XmlEnum("0%")]
        Item0,
        [XmlEnum("10%")]
        Item10,
        [XmlEnum("18%")]
        Item18,
        [XmlEnum("20%")]
        Item20,
        [XmlEnum("10/110")]
        Item10110,
        [XmlEnum("18/118")]
        Item18118,
        [XmlEnum("20/120")]
        Item20120,
        [XmlEnum("без НДС")]
        безНДС,
        [XmlEnum("НДС исчисляется налоговым агентом")]
        НДСисчисляетсяналоговымагентом,
    }

    public class ФайлДокументТаблСчФактСведТовДопСведТов
    {
        [XmlAttribute]
        public string НаимЕдИзм { get; set; }
        [XmlElement("НомСредИдентТов")]
        public ФайлДокументТаблСчФактСведТовДопСведТовНомСредИдентТов[] НомСредИдентТов { get; set; }
    }

    public class ФайлДокументТаблСчФактСведТовДопСведТовНомСредИдентТов
    {
        /// <summary>Коды маркировки (КИЗ) или номера упаковок (НомУпак)</summary>
        [XmlElement("КИЗ", typeof(string))]
        [XmlElement("НомУпак", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public string[] Items { get; set; }
        [XmlElement("ItemsElementName")]
        [XmlIgnore]
        public ItemsChoiceType[] ItemsElementName { get; set; }
    }

    [XmlType(IncludeInSchema = false)]
    public enum ItemsChoiceType
    {
        КИЗ,
        НомУпак,
    }

    public class ТекстИнфТип
    {
        [XmlAttribute]
        public string Идентиф { get; set; }
        [XmlAttribute]
        public string Значен { get; set; }
    }

    public static class Methods
    {
        /// <summary>Значение в файле (XmlEnum) члена перечисления, например "20%"</summary>
        public static string GetXmlEnumAttributeValueFromEnum<TEnum>(TEnum value) where TEnum : struct
        {
            FieldInfo field = typeof(TEnum).GetField(value.ToString());
            return field?.GetCustomAttributes(typeof(XmlEnumAttribute), false).OfType<XmlEnumAttribute>().FirstOrDefault()?.Name ?? value.ToString();
        }
    }
}
