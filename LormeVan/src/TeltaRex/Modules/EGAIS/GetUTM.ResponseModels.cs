#pragma warning disable 1591

namespace LormeVan.TeltaRex.Modules.EGAIS
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class A
    {
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sign;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string error;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string ver;

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "url")]
        public System.Collections.Generic.List<Url> url { get; set; }
    }

    [System.Xml.Serialization.XmlRootAttribute(ElementName = "url")]
    public class Url
    {
        [XmlAttribute(AttributeName = "replyId")]
        public string ReplyId { get; set; }

        [XmlText]
        public string Text { get; set; }
    }

    #region certificate

    public class CERTIFICATE
    {
        [System.Xml.Serialization.XmlElement(ElementName = "C")]
        public string C { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "ST")]
        public string ST { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "L")]
        public string L { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "O")]
        public string O { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "OU")]
        public string OU { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "CN")]
        public string CN { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "EMAILADDRESS")]
        public string EMAILADDRESS { get; set; }
    }


    #endregion

    #region WayBill

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://fsrar.ru/WEGAIS/WB_DOC_SINGLE_01")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://fsrar.ru/WEGAIS/WB_DOC_SINGLE_01", IsNullable = false)]
    public class Documents
    {
        public SenderInfo Owner;
        public DocBody Document;

        [XmlAttribute]
        [System.ComponentModel.DefaultValue("1.0")]
        public string Version;

        public Documents()
        {
            this.Version = "1.0";
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://fsrar.ru/WEGAIS/WB_DOC_SINGLE_01")]
    public class SenderInfo
    {
        public string FSRAR_ID;
    }

    #endregion

}

#pragma warning restore 1591
