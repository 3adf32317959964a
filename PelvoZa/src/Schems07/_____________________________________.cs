namespace PelvoZa.Schems07 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлСправочникиПроизводителиИмпортеры {
        
        private int идПроизвИмпField;
        
        private string п000000000004Field;
        
        private string п000000000005Field;
        
        private string п000000000006Field;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ИДПроизвИмп {
            get {
                return this.идПроизвИмпField;
            }
            set {
                this.идПроизвИмпField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string П000000000004 {
            get {
                return this.п000000000004Field;
            }
            set {
                this.п000000000004Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string П000000000005 {
            get {
                return this.п000000000005Field;
            }
            set {
                this.п000000000005Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string П000000000006 {
            get {
                return this.п000000000006Field;
            }
            set {
                this.п000000000006Field = value;
            }
        }
    }
}
