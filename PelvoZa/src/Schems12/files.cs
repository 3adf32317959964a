namespace PelvoZa.Schems12
{
    using System.Xml.Serialization;

    #region Определения Forms.xsd

    /// <remarks/>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.7.3081.0")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum ФайлВерсФорм {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4.31")]
        Item431,
    }
    
    /// <remarks/>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.7.3081.0")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum ФайлДокументОбъемОборотаОборотП000000000003 {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("261")]
        Item261 = 261,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("262")]
        Item262 = 262,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("263")]
        Item263 = 263,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("500")]
        Item500 = 500,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("510")]
        Item510 = 510,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("520")]
        Item520 = 520,
    }

/// <remarks/>
[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.7.3081.0")]
[System.Xml.Serialization.XmlType(AnonymousType=true)]
public enum ФайлФормаОтчНомФорм {
    
    /// <remarks/>
    [System.Xml.Serialization.XmlEnum("12")]
    Item12,
}
    #endregion
}
