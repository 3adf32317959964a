namespace PelvoZa.Schems07 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлСправочники {
        
        private ФайлСправочникиПроизводителиИмпортеры[] производителиИмпортерыField;
        
        private ФайлСправочникиПоставщики[] поставщикиField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ПроизводителиИмпортеры")]
        public ФайлСправочникиПроизводителиИмпортеры[] ПроизводителиИмпортеры {
            get {
                return this.производителиИмпортерыField;
            }
            set {
                this.производителиИмпортерыField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Поставщики")]
        public ФайлСправочникиПоставщики[] Поставщики {
            get {
                return this.поставщикиField;
            }
            set {
                this.поставщикиField = value;
            }
        }
    }
}
