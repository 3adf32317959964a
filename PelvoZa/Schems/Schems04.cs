// Written from the callers (Method04): the classes of the form schema that the first commit lacks (it has only the enums).
namespace PelvoZa.Schems04 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class Файл {

        /// <remarks/>
        public ФайлФормаОтч ФормаОтч { get; set; }

        /// <remarks/>
        public ФайлСправочники Справочники { get; set; }

        /// <remarks/>
        public ФайлДокумент Документ { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаДок { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлВерсФорм ВерсФорм { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НаимПрог { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлФормаОтч {

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Корректирующая", typeof(ФайлФормаОтчКорректирующая))]
        [System.Xml.Serialization.XmlElementAttribute("Первичная", typeof(ФайлФормаОтчПервичная))]
        public object Item { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлФормаОтчНомФорм НомФорм { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлФормаОтчПризПериодОтч ПризПериодОтч { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ГодПериодОтч { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлФормаОтчКорректирующая {

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомерКорр { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлФормаОтчПервичная {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокумент {

        /// <remarks/>
        public ФайлДокументОрганизация Организация { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ОбъемОборота")]
        public ФайлДокументОбъемОборота[] ОбъемОборота { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументОрганизация {

        /// <remarks/>
        public ФайлДокументОрганизацияРеквизиты Реквизиты { get; set; }

        /// <remarks/>
        public ФайлДокументОрганизацияОтветЛицо ОтветЛицо { get; set; }

        /// <remarks/>
        public ФайлДокументОрганизацияДеятельность Деятельность { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументОрганизацияРеквизиты {

        /// <remarks/>
        public АдрТип АдрОрг { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ФЛ", typeof(ФайлДокументОрганизацияРеквизитыФЛ))]
        [System.Xml.Serialization.XmlElementAttribute("ЮЛ", typeof(ФайлДокументОрганизацияРеквизитыЮЛ))]
        public object Item { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Наим { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ТелОрг { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string EmailОтпр { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументОрганизацияРеквизитыФЛ {

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИННФЛ { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументОрганизацияРеквизитыЮЛ {

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИННЮЛ { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КППЮЛ { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументОрганизацияОтветЛицо {

        /// <remarks/>
        public ФайлДокументОрганизацияОтветЛицоРуководитель Руководитель { get; set; }

        /// <remarks/>
        public ОтветЛицо Главбух { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументОрганизацияОтветЛицоРуководитель {

        /// <remarks/>
        public string Фамилия { get; set; }

        /// <remarks/>
        public string Имя { get; set; }

        /// <remarks/>
        public string Отчество { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументОрганизацияДеятельность {

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Нелицензируемая", typeof(ФайлДокументОрганизацияДеятельностьНелицензируемая))]
        public object Item { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументОрганизацияДеятельностьНелицензируемая {

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументОрганизацияДеятельностьНелицензируемаяВидДеят ВидДеят { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументОбъемОборота {

        /// <remarks/>
        public АдрТип АдрОрг { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Оборот")]
        public ФайлДокументОбъемОборотаОборот[] Оборот { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Наим { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КППЮЛ { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ОтветЛицо {

        /// <remarks/>
        public string Фамилия { get; set; }

        /// <remarks/>
        public string Имя { get; set; }

        /// <remarks/>
        public string Отчество { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class АдрТип {

        /// <remarks/>
        public string КодСтраны { get; set; }

        /// <remarks/>
        public string Индекс { get; set; }

        /// <remarks/>
        public string КодРегион { get; set; }

        /// <remarks/>
        public string Район { get; set; }

        /// <remarks/>
        public string Город { get; set; }

        /// <remarks/>
        public string НаселПункт { get; set; }

        /// <remarks/>
        public string Улица { get; set; }

        /// <remarks/>
        public string Дом { get; set; }

        /// <remarks/>
        public string Корпус { get; set; }

        /// <remarks/>
        public string Литера { get; set; }

        /// <remarks/>
        public string Кварт { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлСправочники {

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ПроизводителиИмпортеры")]
        public ФайлСправочникиПроизводителиИмпортеры[] ПроизводителиИмпортеры { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Поставщики")]
        public ФайлСправочникиПоставщики[] Поставщики { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлСправочникиПроизводителиИмпортеры {

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ИдПроизвИмп { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string П000000000004 { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string П000000000005 { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string П000000000006 { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлСправочникиПоставщики {

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Резидент", typeof(ФайлСправочникиПоставщикиРезидент))]
        [System.Xml.Serialization.XmlElementAttribute("Иностр", typeof(ФайлСправочникиПоставщикиИностр))]
        public object Item { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ИдПостав { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string П000000000007 { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлСправочникиПоставщикиРезидент {

        /// <remarks/>
        public АдрТип П000000000008 { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ЮЛ", typeof(ФайлСправочникиПоставщикиРезидентЮЛ))]
        [System.Xml.Serialization.XmlElementAttribute("ФЛ", typeof(ФайлСправочникиПоставщикиРезидентФЛ))]
        public object Item { get; set; }

        /// <remarks/>
        public string П000000000011 { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлСправочникиПоставщикиРезидентЮЛ {

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string П000000000009 { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string П000000000010 { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлСправочникиПоставщикиРезидентФЛ {

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string П000000000009 { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлСправочникиПоставщикиИностр {

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string П000000000081 { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string П000000000082 { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Номер { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументОбъемОборотаОборот {

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СведПроизвИмпорт")]
        public ФайлДокументОбъемОборотаОборотСведПроизвИмпорт[] СведПроизвИмпорт { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ПN { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументОбъемОборотаОборотП000000000003 П000000000003 { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументОбъемОборотаОборотСведПроизвИмпорт {

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Поставщик")]
        public ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщик[] Поставщик { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ПN { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ИдПроизвИмп { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщик {

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Закупка")]
        public ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщикЗакупка[] Закупка { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Возврат")]
        public ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщикВозврат[] Возврат { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ПN { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ИдПоставщика { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщикЗакупка {

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string П000000000018 { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string П000000000019 { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string П000000000020 { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal П000000000021 { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщикВозврат {

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string П000000000018 { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string П000000000019 { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string П000000000020 { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal П000000000021 { get; set; }
    }

}
