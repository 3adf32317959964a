namespace PelvoZa.Schems07 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class АдрТип {
        
        private string кодСтраныField;
        
        private string индексField;
        
        private string кодРегионField;
        
        private string районField;
        
        private string городField;
        
        private string населПунктField;
        
        private string улицаField;
        
        private string домField;
        
        private string корпусField;
        
        private string литераField;
        
        private string кварт;
        
        /// <remarks/>
        public string КодСтраны {
            get {
                return this.кодСтраныField;
            }
            set {
                this.кодСтраныField = value;
            }
        }
        
        /// <remarks/>
        public string Индекс {
            get {
                return this.индексField;
            }
            set {
                this.индексField = value;
            }
        }
        
        /// <remarks/>
        public string КодРегион {
            get {
                return this.кодРегионField;
            }
            set {
                this.кодРегионField = value;
            }
        }
        
        /// <remarks/>
        public string Район {
            get {
                return this.районField;
            }
            set {
                this.районField = value;
            }
        }
        
        /// <remarks/>
        public string Город {
            get {
                return this.городField;
            }
            set {
                this.городField = value;
            }
        }
        
        /// <remarks/>
        public string НаселПункт {
            get {
                return this.населПунктField;
            }
            set {
                this.населПунктField = value;
            }
        }
        
        /// <remarks/>
        public string Улица {
            get {
                return this.улицаField;
            }
            set {
                this.улицаField = value;
            }
        }
        
        /// <remarks/>
        public string Дом {
            get {
                return this.домField;
            }
            set {
                this.домField = value;
            }
        }
        
        /// <remarks/>
        public string Корпус {
            get {
                return this.корпусField;
            }
            set {
                this.корпусField = value;
            }
        }
        
        /// <remarks/>
        public string Литера {
            get {
                return this.литераField;
            }
            set {
                this.литераField = value;
            }
        }
        
        /// <remarks/>
        public string Кварт {
            get {
                return this.кварт;
            }
            set {
                this.кварт = value;
            }
        }
    }
}
