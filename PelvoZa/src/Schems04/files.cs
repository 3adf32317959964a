namespace PelvoZa.Schems04
{
    using System.Xml.Serialization;

    #region Определения Forms.xsd

[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.7.3081.0")]
[System.Xml.Serialization.XmlType(AnonymousType=true)]
public enum ФайлДокументОрганизацияДеятельностьНелицензируемаяВидДеят {
    
    /// <remarks/>
    [System.Xml.Serialization.XmlEnum("09")]
    Item09,
}

/// <remarks/>
[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.7.3081.0")]
[System.Xml.Serialization.XmlType(AnonymousType=true)]
public enum ФайлФормаОтчНомФорм {
    
    /// <remarks/>
    [System.Xml.Serialization.XmlEnum("34")]
    Item34,
}

/// <remarks/>
[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.7.3081.0")]
[System.Xml.Serialization.XmlType(AnonymousType=true)]
public enum ФайлФормаОтчПризПериодОтч {
    
    /// <remarks/>
    [System.Xml.Serialization.XmlEnum("3")]
    Item3,
    
    /// <remarks/>
    [System.Xml.Serialization.XmlEnum("6")]
    Item6,
    
    /// <remarks/>
    [System.Xml.Serialization.XmlEnum("9")]
    Item9,
    
    /// <remarks/>
    [System.Xml.Serialization.XmlEnum("0")]
    Item0,
}
    #endregion
}
