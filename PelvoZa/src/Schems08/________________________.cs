namespace PelvoZa.Schems08 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщик {
        
        private ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикПоставка[] поставкаField;
        
        private ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикВозврат[] возвратField;
        
        private int пNField;
        
        private int идПоставщикаField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Поставка")]
        public ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикПоставка[] Поставка {
            get {
                return this.поставкаField;
            }
            set {
                this.поставкаField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Возврат")]
        public ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикВозврат[] Возврат {
            get {
                return this.возвратField;
            }
            set {
                this.возвратField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ПN {
            get {
                return this.пNField;
            }
            set {
                this.пNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ИдПоставщика {
            get {
                return this.идПоставщикаField;
            }
            set {
                this.идПоставщикаField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикПоставка {
        
        private string п000000000013Field;
        
        private string п000000000014Field;
        
        private string п000000000015Field;
        
        private decimal п000000000016Field;
        
        private bool п000000000016FieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string П000000000013 {
            get {
                return this.п000000000013Field;
            }
            set {
                this.п000000000013Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string П000000000014 {
            get {
                return this.п000000000014Field;
            }
            set {
                this.п000000000014Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string П000000000015 {
            get {
                return this.п000000000015Field;
            }
            set {
                this.п000000000015Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal П000000000016 {
            get {
                return this.п000000000016Field;
            }
            set {
                this.п000000000016Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool П000000000016Specified {
            get {
                return this.п000000000016FieldSpecified;
            }
            set {
                this.п000000000016FieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикВозврат {
        
        private string п000000000013Field;
        
        private string п000000000014Field;
        
        private string п000000000015Field;
        
        private decimal п000000000016Field;
        
        private bool п000000000016FieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string П000000000013 {
            get {
                return this.п000000000013Field;
            }
            set {
                this.п000000000013Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string П000000000014 {
            get {
                return this.п000000000014Field;
            }
            set {
                this.п000000000014Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string П000000000015 {
            get {
                return this.п000000000015Field;
            }
            set {
                this.п000000000015Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal П000000000016 {
            get {
                return this.п000000000016Field;
            }
            set {
                this.п000000000016Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool П000000000016Specified {
            get {
                return this.п000000000016FieldSpecified;
            }
            set {
                this.п000000000016FieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение {
        
        private int пNField;
        
        private decimal п100000000006Field;
        
        private decimal п100000000007Field;
        
        private decimal п100000000008Field;
        
        private decimal п100000000009Field;
        
        private decimal п100000000010Field;
        
        private decimal п100000000011Field;
        
        private decimal п100000000012Field;
        
        private decimal п100000000013Field;
        
        private decimal п100000000014Field;
        
        private decimal п100000000015Field;
        
        private decimal п100000000016Field;
        
        private decimal п100000000017Field;
        
        private decimal п100000000018Field;
        
        private decimal п100000000019Field;
        
        private decimal п100000000020Field;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ПN {
            get {
                return this.пNField;
            }
            set {
                this.пNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal П100000000006 {
            get {
                return this.п100000000006Field;
            }
            set {
                this.п100000000006Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal П100000000007 {
            get {
                return this.п100000000007Field;
            }
            set {
                this.п100000000007Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal П100000000008 {
            get {
                return this.п100000000008Field;
            }
            set {
                this.п100000000008Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal П100000000009 {
            get {
                return this.п100000000009Field;
            }
            set {
                this.п100000000009Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal П100000000010 {
            get {
                return this.п100000000010Field;
            }
            set {
                this.п100000000010Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal П100000000011 {
            get {
                return this.п100000000011Field;
            }
            set {
                this.п100000000011Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal П100000000012 {
            get {
                return this.п100000000012Field;
            }
            set {
                this.п100000000012Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal П100000000013 {
            get {
                return this.п100000000013Field;
            }
            set {
                this.п100000000013Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal П100000000014 {
            get {
                return this.п100000000014Field;
            }
            set {
                this.п100000000014Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal П100000000015 {
            get {
                return this.п100000000015Field;
            }
            set {
                this.п100000000015Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal П100000000016 {
            get {
                return this.п100000000016Field;
            }
            set {
                this.п100000000016Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal П100000000017 {
            get {
                return this.п100000000017Field;
            }
            set {
                this.п100000000017Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal П100000000018 {
            get {
                return this.п100000000018Field;
            }
            set {
                this.п100000000018Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal П100000000019 {
            get {
                return this.п100000000019Field;
            }
            set {
                this.п100000000019Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal П100000000020 {
            get {
                return this.п100000000020Field;
            }
            set {
                this.п100000000020Field = value;
            }
        }
    }

}
