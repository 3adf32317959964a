namespace PelvoZa.Schems07 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументОрганизацияРеквизиты {
        
        private АдрТип адрОргField;
        
        private object itemField;
        
        private string наимField;
        
        private string телОргField;
        
        private string emailОтпрField;
        
        /// <remarks/>
        public АдрТип АдрОрг {
            get {
                return this.адрОргField;
            }
            set {
                this.адрОргField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ФЛ", typeof(ФайлДокументОрганизацияРеквизитыФЛ))]
        [System.Xml.Serialization.XmlElementAttribute("ЮЛ", typeof(ФайлДокументОрганизацияРеквизитыЮЛ))]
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
        public string Наим {
            get {
                return this.наимField;
            }
            set {
                this.наимField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ТелОрг {
            get {
                return this.телОргField;
            }
            set {
                this.телОргField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string EmailОтпр {
            get {
                return this.emailОтпрField;
            }
            set {
                this.emailОтпрField = value;
            }
        }
    }
}
