namespace PelvoZa.Schems08 {
    using System.Xml.Serialization;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлФормаОтч {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Корректирующая", typeof(ФайлФормаОтчКорректирующая))]
        [System.Xml.Serialization.XmlElementAttribute("Первичная", typeof(ФайлФормаОтчПервичная))]
        public object Item;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлФормаОтчНомФорм НомФорм;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлФормаОтчПризПериодОтч ПризПериодОтч;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="gYear")]
        public string ГодПериодОтч;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ОтветЛицо {
        
        /// <remarks/>
        public string Фамилия;
        
        /// <remarks/>
        public string Имя;
        
        /// <remarks/>
        public string Отчество;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class АдрТип {
        
        /// <remarks/>
        public string КодСтраны;
        
        /// <remarks/>
        public string Индекс;
        
        /// <remarks/>
        public string КодРегион;
        
        /// <remarks/>
        public string Район;
        
        /// <remarks/>
        public string Город;
        
        /// <remarks/>
        public string НаселПункт;
        
        /// <remarks/>
        public string Улица;
        
        /// <remarks/>
        public string Дом;
        
        /// <remarks/>
        public string Корпус;
        
        /// <remarks/>
        public string Литера;
        
        /// <remarks/>
        public string Кварт;
    }




    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлСправочники {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ПроизводителиИмпортеры")]
        public ФайлСправочникиПроизводителиИмпортеры[] ПроизводителиИмпортеры;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Поставщики")]
        public ФайлСправочникиПоставщики[] Поставщики;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлСправочникиПроизводителиИмпортеры {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ФЛ", typeof(ФайлСправочникиПроизводителиИмпортерыФЛ))]
        [System.Xml.Serialization.XmlElementAttribute("ЮЛ", typeof(ФайлСправочникиПроизводителиИмпортерыЮЛ))]
        public object Item;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ИДПроизвИмп;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string П000000000004;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлСправочникиПоставщики {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ФЛ", typeof(ФайлСправочникиПоставщикиФЛ))]
        [System.Xml.Serialization.XmlElementAttribute("ЮЛ", typeof(ФайлСправочникиПоставщикиЮЛ))]
        public object Item;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ИдПостав;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string П000000000007;
    }







    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументОрганизацияРеквизиты {
        
        /// <remarks/>
        public АдрТип АдрОрг;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ФЛ", typeof(ФайлДокументОрганизацияРеквизитыФЛ))]
        [System.Xml.Serialization.XmlElementAttribute("ЮЛ", typeof(ФайлДокументОрганизацияРеквизитыЮЛ))]
        public object Item;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Наим;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ТелОрг;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string EmailОтпр;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументОбъемОборота {
        
        /// <remarks/>
        public АдрТип АдрОрг;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Оборот")]
        public ФайлДокументОбъемОборотаОборот[] Оборот;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Наим;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КППЮЛ;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументОбъемОборотаОборот {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СведПроизвИмпортер")]
        public ФайлДокументОбъемОборотаОборотСведПроизвИмпортер[] СведПроизвИмпортер;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ПN;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументОбъемОборотаОборотП000000000003 П000000000003;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументОбъемОборотаОборотСведПроизвИмпортер {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Поставщик")]
        public ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщик[] Поставщик;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Движение")]
        public ФайлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение[] Движение;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ПN;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ИдПроизвИмп;
    }
}
