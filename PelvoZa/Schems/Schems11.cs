// Written from the caller GetErrorsText.GetMath11: the classes of the form schema that the first commit lacks, with the members it reads.
namespace PelvoZa.Schems11 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class Файл {

        /// <remarks/>
        public ФайлДокумент Документ { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокумент {

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ОбъемОборота")]
        public ФайлДокументОбъемОборота[] ОбъемОборота { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументОбъемОборота {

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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументОбъемОборотаОборот {

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СведПроизвИмпорт")]
        public ФайлДокументОбъемОборотаОборотСведПроизвИмпорт[] СведПроизвИмпорт { get; set; }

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
        [System.Xml.Serialization.XmlElementAttribute("Движение")]
        public ФайлДокументОбъемОборотаОборотСведПроизвИмпортДвижение[] Движение { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Поставщик")]
        public ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщик[] Поставщик { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ИдПроизвИмп { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументОбъемОборотаОборотСведПроизвИмпортДвижение {

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal П100000000006 { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal П100000000010 { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal П100000000014 { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal П100000000019 { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal П100000000020 { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщик {

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Продукция")]
        public ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщикПродукция[] Продукция { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщикПродукция {

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal П200000000016 { get; set; }
    }

}
