using System;
using System.Xml;
using System.Xml.Serialization;

namespace LormeVan.DeviceManager
{
    // 
    // Этот исходный код был создан с помощью xsd, версия=4.7.3081.0.
    // 


    /// <remarks/>
    public class SchemaCheck
    {
        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
        [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
        [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
        public class A
        {

            /// <remarks/>
            [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
            public string url;

            /// <remarks/>
            [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
            public string sign;

            /// <remarks/>
            [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
            public string error;

            /// <remarks/>
            [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
            public string ver;
        }

        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
        [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
        [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
        public class Bottle
        {

            /// <remarks/>
            [System.Xml.Serialization.XmlAttributeAttribute]
            public string price;

            /// <remarks/>
            [System.Xml.Serialization.XmlAttributeAttribute]
            public string barcode;

            /// <remarks/>
            [System.Xml.Serialization.XmlAttributeAttribute]
            public string ean;

            /// <remarks/>
            [System.Xml.Serialization.XmlAttributeAttribute]
            public string volume;
        }

        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
        [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
        [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
        public class nopdf
        {

            /// <remarks/>
            [System.Xml.Serialization.XmlAttributeAttribute]
            public string code;

            /// <remarks/>
            [System.Xml.Serialization.XmlAttributeAttribute]
            public string price;

            /// <remarks/>
            [System.Xml.Serialization.XmlAttributeAttribute]
            public string bname;

            /// <remarks/>
            [System.Xml.Serialization.XmlAttributeAttribute]
            public string alc;

            /// <remarks/>
            [System.Xml.Serialization.XmlAttributeAttribute]
            public string volume;

            /// <remarks/>
            [System.Xml.Serialization.XmlAttributeAttribute]
            public string ean;

            /// <remarks/>
            [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
            public string count;

            /// <remarks/>
            [System.Xml.Serialization.XmlAttributeAttribute]
            public string alccode;
        }

        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
        [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
        [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
        public class Cheque
        {

            /// <remarks/>
            [System.Xml.Serialization.XmlElementAttribute("Bottle", typeof(Bottle))]
            [System.Xml.Serialization.XmlElementAttribute("nopdf", typeof(nopdf))]
            public Object[] Items;

            /// <remarks/>
            [System.Xml.Serialization.XmlAttributeAttribute]
            public string inn;

            /// <remarks/>
            [System.Xml.Serialization.XmlAttributeAttribute]
            public string kpp;

            /// <remarks/>
            [System.Xml.Serialization.XmlAttributeAttribute]
            public string address;

            /// <remarks/>
            [System.Xml.Serialization.XmlAttributeAttribute]
            public string name;

            /// <remarks/>
            [System.Xml.Serialization.XmlAttributeAttribute]
            public string kassa;

            /// <remarks/>
            [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
            public string shift;

            /// <remarks/>
            [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
            public string number;

            /// <remarks/>
            [System.Xml.Serialization.XmlAttributeAttribute]
            public string datetime;
        }
    }
}
