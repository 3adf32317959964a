namespace PelvoZa.Schems08
{
    using System.Xml.Serialization;

    #region Определения Forms.xsd

    /// <remarks/>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum ФайлВерсФорм {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4.4")]
        Item44,
    }

    /// <remarks/>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum ФайлДокументОбъемОборотаОборотП000000000003 {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("261")]
        Item261 = 261,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2611")]
        Item2611 = 2611,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2612")]
        Item2612 = 2612,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2613")]
        Item2613 = 2613,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2614")]
        Item2614 = 2614,
        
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("530")]
        Item530 = 530,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("531")]
        Item531 = 531,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("532")]
        Item532 = 532,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("533")]
        Item533 = 533,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("534")]
        Item534 = 534,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("535")]
        Item535 = 535,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("536")]
        Item536 = 536,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("537")]
        Item537 = 537,
    }

/// <remarks/>
[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
[System.Xml.Serialization.XmlType(AnonymousType=true)]
public enum ФайлФормаОтчНомФорм {
    
    /// <remarks/>
    [System.Xml.Serialization.XmlEnum("38")]
    Item38,
}

/// <remarks/>
[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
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
