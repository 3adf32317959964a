using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MiriNor
{
    // Сообщение обмена с 1С (пространство имен http://www.sample-package.org): классы написаны по MethodsExport1CKZ,
    // схемы обмена в дереве нет. Документы - повторяющиеся элементы, их строки - Товары/Строка.

    [XmlRoot("Message", Namespace = "http://www.sample-package.org")]
    public class Message
    {
        [XmlElement("ОтчетОРозничныхПродажах")]
        public List<ОтчетОРозничныхПродажах> ОтчетОРозничныхПродажах { get; set; }

        [XmlElement("ПоступлениеТоваров")]
        public List<ПоступлениеТоваров> ПоступлениеТоваров { get; set; }

        [XmlElement("ПеремещениеТоваров")]
        public List<ПеремещениеТоваров> ПеремещениеТоваров { get; set; }

        [XmlElement("ИнвентаризацияТоваров")]
        public List<ИнвентаризацияТоваров> ИнвентаризацияТоваров { get; set; }

        [XmlElement("СписаниеТоваров")]
        public List<СписаниеТоваров> СписаниеТоваров { get; set; }
    }

    public class ОтчетОРозничныхПродажах
    {
        public DateTime Дата { get; set; }
        public int НомерСмены { get; set; }
        public Склад Склад { get; set; }

        [XmlArray("Товары"), XmlArrayItem("Строка")]
        public List<ОтчетОРозничныхПродажахТоварыСтрока> Товары { get; set; }
    }

    public class ОтчетОРозничныхПродажахТоварыСтрока
    {
        public Номенклатура Номенклатура { get; set; }
        public ЕдиницыИзмерения ЕдиницаИзмерения { get; set; }
        public decimal Количество { get; set; }
        public decimal Цена { get; set; }
        public decimal Сумма { get; set; }
    }

    public class ПоступлениеТоваров
    {
        public DateTime Дата { get; set; }
        public string Номер { get; set; }
        public Склад Склад { get; set; }
        public Контрагенты Контрагент { get; set; }

        [XmlArray("Товары"), XmlArrayItem("Строка")]
        public List<ПоступлениеТоваровТоварыСтрока> Товары { get; set; }
    }

    public class ПоступлениеТоваровТоварыСтрока
    {
        public Номенклатура Номенклатура { get; set; }
        public ЕдиницыИзмерения ЕдиницаИзмерения { get; set; }
        public decimal Количество { get; set; }
        public decimal Цена { get; set; }
        public decimal Сумма { get; set; }
        public СтавкиНДС СтавкаНДС { get; set; }
    }

    public class ПеремещениеТоваров
    {
        public DateTime Дата { get; set; }
        public string Номер { get; set; }
        public Склад СкладОтправитель { get; set; }
        public Склад СкладПолучатель { get; set; }

        [XmlArray("Товары"), XmlArrayItem("Строка")]
        public List<ПеремещениеТоваровТоварыСтрока> Товары { get; set; }
    }

    public class ПеремещениеТоваровТоварыСтрока
    {
        public Номенклатура Номенклатура { get; set; }
        public ЕдиницыИзмерения ЕдиницаИзмерения { get; set; }
        public decimal Количество { get; set; }
    }

    public class ИнвентаризацияТоваров
    {
        public DateTime Дата { get; set; }
        public string Номер { get; set; }
        public Склад Склад { get; set; }

        [XmlArray("Товары"), XmlArrayItem("Строка")]
        public List<ИнвентаризацияТоваровТоварыСтрока> Товары { get; set; }
    }

    public class ИнвентаризацияТоваровТоварыСтрока
    {
        public Номенклатура Номенклатура { get; set; }
        public ЕдиницыИзмерения ЕдиницаИзмерения { get; set; }
        public decimal Количество { get; set; }
        public decimal Цена { get; set; }
        public decimal Сумма { get; set; }
    }

    public class СписаниеТоваров
    {
        public DateTime Дата { get; set; }
        public string Номер { get; set; }
        public Склад Склад { get; set; }

        [XmlArray("Товары"), XmlArrayItem("Строка")]
        public List<СписаниеТоваровТоварыСтрока> Товары { get; set; }
    }

    public class СписаниеТоваровТоварыСтрока
    {
        public Номенклатура Номенклатура { get; set; }
        public ЕдиницыИзмерения ЕдиницаИзмерения { get; set; }
        public decimal Количество { get; set; }
    }

    public class Номенклатура
    {
        public int ID { get; set; }
        public string Наименование { get; set; }
        public НоменклатураГруппа Родитель { get; set; }
    }

    public class НоменклатураГруппа
    {
        public int ID { get; set; }
        public string Наименование { get; set; }
    }

    public class ЕдиницыИзмерения
    {
        public short КодЭСФ { get; set; }
    }

    public class Склад
    {
        public int ID { get; set; }
        public string Наименование { get; set; }
    }

    public class Контрагенты
    {
        public int ID { get; set; }
        public string БИН { get; set; }
        public string Наименование { get; set; }
    }

    public class СтавкиНДС
    {
        public int Ставка { get; set; }
    }
}
