namespace PelvoZa.Schems12 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлСправочникиПроизводителиИмпортеры {
        
        private object itemField;
        
        private int идПроизвИмпField;
        
        private string п000000000004Field;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ФЛ", typeof(ФайлСправочникиПроизводителиИмпортерыФЛ))]
        [System.Xml.Serialization.XmlElementAttribute("ЮЛ", typeof(ФайлСправочникиПроизводителиИмпортерыЮЛ))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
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
    }
}
