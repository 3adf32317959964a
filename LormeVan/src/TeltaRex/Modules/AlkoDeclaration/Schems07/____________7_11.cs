namespace LormeVan.TeltaRex.Modules.AlkoDeclaration.Schems07 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum ФайлВерсФорм {
        
        [System.Xml.Serialization.XmlEnumAttribute("4.4")]
        Item44,
    }
}
