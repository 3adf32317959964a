namespace PelvoZa.Schems07 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлСправочникиПоставщики {
        
        private object itemField;
        
        private string п000000000011Field;
        
        private int идПоставField;
        
        private string п000000000007Field;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ФЛ", typeof(ФайлСправочникиПоставщикиФЛ))]
        [System.Xml.Serialization.XmlElementAttribute("ЮЛ", typeof(ФайлСправочникиПоставщикиЮЛ))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        /// <remarks/>
        public string П000000000011 {
            get {
                return this.п000000000011Field;
            }
            set {
                this.п000000000011Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ИдПостав {
            get {
                return this.идПоставField;
            }
            set {
                this.идПоставField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string П000000000007 {
            get {
                return this.п000000000007Field;
            }
            set {
                this.п000000000007Field = value;
            }
        }
    }
}
