namespace PelvoZa.Schems11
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
        [System.Xml.Serialization.XmlEnum("200")]
        Item200 = 200,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("211")]
        Item211 = 211,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("212")]
        Item212 = 212,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("229")]
        Item229 = 229,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("230")]
        Item230 = 230,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("232")]
        Item232 = 232,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("233")]
        Item233 = 233,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("234")]
        Item234 = 234,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("235")]
        Item235 = 235,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("236")]
        Item236 = 236,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("237")]
        Item237 = 237,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("238")]
        Item238 = 238,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("239")]
        Item239 = 239,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("241")]
        Item241 = 241,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("242")]
        Item242 = 242,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("250")]
        Item250 = 250,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("251")]
        Item251 = 251,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("252")]
        Item252 = 252,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("260")]
        Item260 = 260,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("270")]
        Item270 = 270,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("280")]
        Item280 = 280,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("400")]
        Item400 = 400,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("401")]
        Item401 = 401,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("402")]
        Item402 = 402,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("403")]
        Item403 = 403,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("404")]
        Item404 = 404,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("405")]
        Item405 = 405,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("406")]
        Item406 = 406,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("410")]
        Item410 = 410,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("411")]
        Item411 = 411,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("412")]
        Item412 = 412,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("413")]
        Item413 = 413,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("414")]
        Item414 = 414,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("415")]
        Item415 = 415,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("416")]
        Item416 = 416,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("420")]
        Item420 = 420,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("421")]
        Item421 = 421,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("422")]
        Item422 = 422,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("430")]
        Item430 = 430,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("431")]
        Item431 = 431,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("432")]
        Item432 = 432,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("440")]
        Item440 = 440,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("441")]
        Item441 = 441,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("442")]
        Item442 = 442,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("443")]
        Item443 = 443,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("450")]
        Item450 = 450,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("451")]
        Item451 = 451,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("452")]
        Item452 = 452,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("453")]
        Item453 = 453,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("460")]
        Item460 = 460,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("461")]
        Item461 = 461,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("462")]
        Item462 = 462,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("481")]
        Item481 = 481,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("482")]
        Item482 = 482,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("483")]
        Item483 = 483,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("484")]
        Item484 = 484,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("485")]
        Item485 = 485,
    }

/// <remarks/>
[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.7.3081.0")]
[System.Xml.Serialization.XmlType(AnonymousType=true)]
public enum ФайлДокументОрганизацияДеятельностьЛицензируемаяЛицензияВидДеят {
    
    /// <remarks/>
    [System.Xml.Serialization.XmlEnum("06")]
    Item06,
}

/// <remarks/>
[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.7.3081.0")]
[System.Xml.Serialization.XmlType(AnonymousType=true)]
public enum ФайлДокументОрганизацияДеятельностьНелицензируемаяВидДеят {
    
    /// <remarks/>
    [System.Xml.Serialization.XmlEnum("12")]
    Item12,
}

/// <remarks/>
[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.7.3081.0")]
[System.Xml.Serialization.XmlType(AnonymousType=true)]
public enum ФайлФормаОтчНомФорм {
    
    /// <remarks/>
    [System.Xml.Serialization.XmlEnum("11")]
    Item11,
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
