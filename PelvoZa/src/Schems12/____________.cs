namespace PelvoZa.Schems12 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлФормаОтч {
        
        private object itemField;
        
        private ФайлФормаОтчНомФорм номФормField;
        
        private ФайлФормаОтчПризПериодОтч призПериодОтчField;
        
        private string годПериодОтчField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Корректирующая", typeof(ФайлФормаОтчКорректирующая))]
        [System.Xml.Serialization.XmlElementAttribute("Первичная", typeof(ФайлФормаОтчПервичная))]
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
        public ФайлФормаОтчНомФорм НомФорм {
            get {
                return this.номФормField;
            }
            set {
                this.номФормField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлФормаОтчПризПериодОтч ПризПериодОтч {
            get {
                return this.призПериодОтчField;
            }
            set {
                this.призПериодОтчField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="gYear")]
        public string ГодПериодОтч {
            get {
                return this.годПериодОтчField;
            }
            set {
                this.годПериодОтчField = value;
            }
        }
    }
}
