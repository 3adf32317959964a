// The UPD (FNS format ON_NSCHFDOPPR, "Файл" with "Документ") as XmlSerializer classes, written from what
// fCreateOutDoc, BaseOutDoc and ViewDocModel use: only the elements and attributes they set or read.
using System.Xml.Serialization;

namespace CylaRen.Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR
{
    [XmlRoot("Файл", Namespace = "", IsNullable = false)]
    public class Файл
    {
        [XmlElement("Документ")]
        public ФайлДокумент Документ { get; set; }
        [XmlAttribute]
        public string ИдФайл { get; set; }
        [XmlAttribute]
        public string ВерсФорм { get; set; } = "5.01";
        [XmlAttribute]
        public string ВерсПрог { get; set; }
    }

    public class ФайлДокумент
    {
        [XmlElement("СвСчФакт")]
        public ФайлДокументСвСчФакт СвСчФакт { get; set; }
        [XmlElement("ТаблСчФакт")]
        public ФайлДокументТаблСчФакт ТаблСчФакт { get; set; }
        [XmlElement("СвПродПер")]
        public ФайлДокументСвПродПер СвПродПер { get; set; }
        [XmlElement("Подписант")]
        public ФайлДокументПодписант[] Подписант { get; set; }
        [XmlAttribute]
        public string КНД { get; set; } = "1115131";
        [XmlAttribute]
        public ФайлДокументФункция Функция { get; set; }
        [XmlAttribute]
        public string ПоФактХЖ { get; set; }
        [XmlAttribute]
        public string НаимДокОпр { get; set; }
        [XmlAttribute]
        public string ДатаИнфПр { get; set; }
        [XmlAttribute]
        public string ВремИнфПр { get; set; }
        [XmlAttribute]
        public string НаимЭконСубСост { get; set; }
    }

    public enum ФайлДокументФункция
    {
        СЧФ,
        СЧФДОП,
        ДОП,
    }

    public class ФайлДокументСвСчФакт
    {
        [XmlElement("СвПрод")]
        public УчастникТип[] СвПрод { get; set; }
        [XmlElement("ГрузОт")]
        public ФайлДокументСвСчФактГрузОт[] ГрузОт { get; set; }
        [XmlElement("ГрузПолуч")]
        public УчастникТип[] ГрузПолуч { get; set; }
        [XmlElement("СвПРД")]
        public ФайлДокументСвСчФактСвПРД[] СвПРД { get; set; }
        [XmlElement("ДокПодтвОтгр")]
        public РеквДокТип[] ДокПодтвОтгрНом { get; set; }
        [XmlElement("СвПокуп")]
        public УчастникТип[] СвПокуп { get; set; }
        [XmlElement("ДопСвФХЖ1")]
        public ФайлДокументСвСчФактДопСвФХЖ1 ДопСвФХЖ1 { get; set; }
        [XmlElement("ДенИзм")]
        public ФайлДокументСвСчФактДенИзм ДенИзм { get; set; }
        [XmlElement("ИнфПолФХЖ1")]
        public ФайлДокументСвСчФактИнфПолФХЖ1 ИнфПолФХЖ1 { get; set; }
        [XmlAttribute]
        public string НомерДок { get; set; }
        [XmlAttribute]
        public string ДатаДок { get; set; }
    }

    public class ФайлДокументСвСчФактГрузОт
    {
        [XmlElement("ГрузОтпр", typeof(УчастникТип))]
        [XmlElement("ОнЖе", typeof(ФайлДокументСвСчФактГрузОтОнЖе))]
        public object Item { get; set; }
    }

    public enum ФайлДокументСвСчФактГрузОтОнЖе
    {
        [XmlEnum("он же")]
        онже,
    }

    public class ФайлДокументСвСчФактСвПРД
    {
        [XmlAttribute]
        public string НомерПРД { get; set; }
        [XmlAttribute]
        public string ДатаПРД { get; set; }
    }

    public class ФайлДокументСвСчФактДопСвФХЖ1
    {
        [XmlAttribute]
        public string ИдГосКон { get; set; }
    }

    public class ФайлДокументСвСчФактДенИзм
    {
        [XmlAttribute]
        public string КодОКВ { get; set; }
        [XmlAttribute]
        public string НаимОКВ { get; set; }
    }

    public class ФайлДокументСвСчФактИнфПолФХЖ1
    {
        [XmlElement("ТекстИнф")]
        public ТекстИнфТип[] ТекстИнф { get; set; }
    }

    public class ТекстИнфТип
    {
        [XmlAttribute]
        public string Идентиф { get; set; }
        [XmlAttribute]
        public string Значен { get; set; }
    }

    public class РеквДокТип
    {
        [XmlAttribute]
        public string РеквНаимДок { get; set; }
        [XmlAttribute]
        public string РеквНомерДок { get; set; }
        [XmlAttribute]
        public string РеквДатаДок { get; set; }
    }

    public class УчастникТип
    {
        [XmlElement("ИдСв")]
        public УчастникТипИдСв ИдСв { get; set; }
        [XmlElement("Адрес")]
        public АдресТип Адрес { get; set; }
    }

    public class УчастникТипИдСв
    {
        [XmlElement("СвИП", typeof(УчастникТипИдСвСвИП))]
        [XmlElement("СвЮЛУч", typeof(УчастникТипИдСвСвЮЛУч))]
        public object Item { get; set; }
    }

    public class УчастникТипИдСвСвИП
    {
        [XmlElement("ФИО")]
        public ФИОТип ФИО { get; set; }
        [XmlAttribute]
        public string ИННФЛ { get; set; }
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

    public class АдрИнфТип
    {
        [XmlAttribute]
        public string КодСтр { get; set; }
        [XmlAttribute]
        public string НаимСтран { get; set; }
        [XmlAttribute]
        public string АдрТекст { get; set; }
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
        public string НаселПункт { get; set; }
        [XmlAttribute]
        public string Улица { get; set; }
        [XmlAttribute]
        public string Дом { get; set; }
        [XmlAttribute]
        public string Корпус { get; set; }
        [XmlAttribute]
        public string Кварт { get; set; }
    }

    public class ФайлДокументТаблСчФакт
    {
        [XmlElement("СведТов")]
        public ФайлДокументТаблСчФактСведТов[] СведТов { get; set; }
        [XmlElement("ВсегоОпл")]
        public ФайлДокументТаблСчФактВсегоОпл ВсегоОпл { get; set; }
    }

    public class ФайлДокументТаблСчФактСведТов
    {
        [XmlElement("Акциз")]
        public СумАкцизТип Акциз { get; set; }
        [XmlElement("СумНал")]
        public СумНДСТип СумНал { get; set; }
        [XmlElement("ДопСведТов")]
        public ФайлДокументТаблСчФактСведТовДопСведТов ДопСведТов { get; set; }
        [XmlElement("ИнфПолФХЖ2")]
        public ТекстИнфТип[] ИнфПолФХЖ2 { get; set; }
        [XmlAttribute]
        public string НомСтр { get; set; }
        [XmlAttribute]
        public string НаимТов { get; set; }
        [XmlAttribute]
        public string ОКЕИ_Тов { get; set; }
        [XmlAttribute]
        public string НаимЕдИзм { get; set; }
        [XmlAttribute]
        public decimal КолТов { get; set; }
        [XmlIgnore]
        public bool КолТовSpecified { get; set; }
        [XmlAttribute]
        public decimal ЦенаТов { get; set; }
        [XmlIgnore]
        public bool ЦенаТовSpecified { get; set; }
        [XmlAttribute]
        public decimal СтТовБезНДС { get; set; }
        [XmlIgnore]
        public bool СтТовБезНДСSpecified { get; set; }
        [XmlAttribute]
        public ФайлДокументТаблСчФактСведТовНалСт НалСт { get; set; }
        [XmlAttribute]
        public decimal СтТовУчНал { get; set; }
        [XmlIgnore]
        public bool СтТовУчНалSpecified { get; set; }
    }

    public enum ФайлДокументТаблСчФактСведТовНалСт
    {
        [XmlEnum("0%")] Item0,
        [XmlEnum("5%")] Item5,
        [XmlEnum("7%")] Item7,
        [XmlEnum("10%")] Item10,
        [XmlEnum("20%")] Item20,
        [XmlEnum("22%")] Item22,
        [XmlEnum("5/105")] Item5105,
        [XmlEnum("7/107")] Item7107,
        [XmlEnum("10/110")] Item10110,
        [XmlEnum("20/120")] Item20120,
        [XmlEnum("22/122")] Item22122,
        [XmlEnum("без НДС")] безНДС,
    }

    public class ФайлДокументТаблСчФактСведТовДопСведТов
    {
        [XmlElement("НомСредИдентТов")]
        public ФайлДокументТаблСчФактСведТовДопСведТовНомСредИдентТов[] НомСредИдентТов { get; set; }
        [XmlAttribute]
        public string НаимЕдИзм { get; set; }
        [XmlAttribute]
        public string КодТов { get; set; }
        [XmlAttribute]
        public string ГТИН { get; set; }
    }

    public class ФайлДокументТаблСчФактСведТовДопСведТовНомСредИдентТов
    {
        [XmlElement("КИЗ", typeof(string))]
        [XmlElement("НомУпак", typeof(string))]
        [XmlElement("КодТип", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public string[] Items { get; set; }
        [XmlIgnore]
        public ItemsChoiceType[] ItemsElementName { get; set; }
        [XmlAttribute]
        public string ИдентТрансУпак { get; set; }
    }

    [XmlType(IncludeInSchema = false)]
    public enum ItemsChoiceType
    {
        КИЗ,
        НомУпак,
        КодТип,
    }

    public class СумАкцизТип
    {
        [XmlElement("БезАкциз", typeof(СумАкцизТипБезАкциз))]
        [XmlElement("СумАкциз", typeof(decimal))]
        public object Item { get; set; }
    }

    public enum СумАкцизТипБезАкциз
    {
        [XmlEnum("без акциза")]
        безакциза,
    }

    public class СумНДСТип
    {
        [XmlElement("БезНДС", typeof(СумНДСТипБезНДС))]
        [XmlElement("СумНал", typeof(decimal))]
        public object Item { get; set; }
    }

    public enum СумНДСТипБезНДС
    {
        [XmlEnum("без НДС")]
        безНДС,
    }

    public class ФайлДокументТаблСчФактВсегоОпл
    {
        [XmlElement("СумНалВсего")]
        public СумНДСТип СумНалВсего { get; set; }
        [XmlAttribute]
        public decimal СтТовБезНДСВсего { get; set; }
        [XmlIgnore]
        public bool СтТовБезНДСВсегоSpecified { get; set; }
        [XmlAttribute]
        public decimal СтТовУчНалВсего { get; set; }
        [XmlIgnore]
        public bool СтТовУчНалВсегоSpecified { get; set; }
    }

    public class ФайлДокументСвПродПер
    {
        [XmlElement("СвПер")]
        public ФайлДокументСвПродПерСвПер СвПер { get; set; }
    }

    public class ФайлДокументСвПродПерСвПер
    {
        [XmlElement("БезДокОснПер", typeof(ФайлДокументСвПродПерСвПерБезДокОснПер))]
        [XmlElement("ОснПер", typeof(РеквДокТип))]
        public object[] Items { get; set; }
        [XmlElement("СвЛицПер")]
        public ФайлДокументСвПродПерСвПерСвЛицПер СвЛицПер { get; set; }
        [XmlAttribute]
        public string СодОпер { get; set; }
        [XmlAttribute]
        public string ВидОпер { get; set; }
        [XmlAttribute]
        public string ДатаПер { get; set; }
    }

    public enum ФайлДокументСвПродПерСвПерБезДокОснПер
    {
        [XmlEnum("1")]
        Item1,
    }

    public class ФайлДокументСвПродПерСвПерСвЛицПер
    {
        [XmlElement("ИнЛицо", typeof(ФайлДокументСвПродПерСвПерСвЛицПерИнЛицо))]
        [XmlElement("РабОргПрод", typeof(ФайлДокументСвПродПерСвПерСвЛицПерРабОргПрод))]
        public object Item { get; set; }
    }

    public class ФайлДокументСвПродПерСвПерСвЛицПерРабОргПрод
    {
        [XmlElement("ФИО")]
        public ФИОТип ФИО { get; set; }
        [XmlAttribute]
        public string Должность { get; set; }
    }

    public class ФайлДокументСвПродПерСвПерСвЛицПерИнЛицо
    {
        [XmlElement("ПредОргПер", typeof(ФайлДокументСвПродПерСвПерСвЛицПерИнЛицоПредОргПер))]
        [XmlElement("ФЛПер", typeof(ФайлДокументСвПродПерСвПерСвЛицПерИнЛицоФЛПер))]
        public object Item { get; set; }
    }

    public class ФайлДокументСвПродПерСвПерСвЛицПерИнЛицоПредОргПер
    {
        [XmlElement("ФИО")]
        public ФИОТип ФИО { get; set; }
        [XmlAttribute]
        public string Должность { get; set; }
    }

    public class ФайлДокументСвПродПерСвПерСвЛицПерИнЛицоФЛПер
    {
        [XmlElement("ФИО")]
        public ФИОТип ФИО { get; set; }
    }

    public class ФайлДокументПодписант
    {
        [XmlElement("ФИО")]
        public ФИОТип ФИО { get; set; }
        [XmlAttribute]
        public string Должн { get; set; }
        [XmlAttribute]
        public ФайлДокументПодписантТипПодпис ТипПодпис { get; set; }
        [XmlAttribute]
        public ФайлДокументПодписантСпосПодтПолном СпосПодтПолном { get; set; }
    }

    public enum ФайлДокументПодписантТипПодпис
    {
        [XmlEnum("1")] Item1,
        [XmlEnum("2")] Item2,
        [XmlEnum("3")] Item3,
    }

    public enum ФайлДокументПодписантСпосПодтПолном
    {
        [XmlEnum("1")] Item1,
        [XmlEnum("2")] Item2,
        [XmlEnum("3")] Item3,
        [XmlEnum("4")] Item4,
        [XmlEnum("5")] Item5,
        [XmlEnum("6")] Item6,
    }
}
