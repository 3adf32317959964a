namespace PelvoZa.Schems03
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.SerializableAttribute()]
    public enum ФайлДокументОбъемОборотаОборотП000000000003
    {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("010")]
        Item010 = 10,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("020")]
        Item020 = 20,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("025")]
        Item025 = 25,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("030")]
        Item030 = 30,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("031")]
        Item031 = 31,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("040")]
        Item040 = 40,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("050")]
        Item050 = 50,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("060")]
        Item060 = 60,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("070")]
        Item070 = 70,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("071")]
        Item071 = 71,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("080")]
        Item080 = 80,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("081")]
        Item081 = 81,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("090")]
        Item090 = 90,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("091")]
        Item091 = 91,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("092")]
        Item092 = 92,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("100")]
        Item100 = 100,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("110")]
        Item110 = 110,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("120")]
        Item120 = 120,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("130")]
        Item130 = 130,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("150")]
        Item150 = 150,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("160")]
        Item160 = 160,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("161")]
        Item161 = 161,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("170")]
        Item170 = 170,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("180")]
        Item180 = 180,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("190")]
        Item190 = 190,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("200")]
        Item200 = 200,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("211")]
        Item211 = 211,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("212")]
        Item212 = 212,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("229")]
        Item229 = 229,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("230")]
        Item230 = 230,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("231")]
        Item231 = 231,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("232")]
        Item232 = 232,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("233")]
        Item233 = 233,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("234")]
        Item234 = 234,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("235")]
        Item235 = 235,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("236")]
        Item236 = 236,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("237")]
        Item237 = 237,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("238")]
        Item238 = 238,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("239")]
        Item239 = 239,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("241")]
        Item241 = 241,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("242")]
        Item242 = 242,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("250")]
        Item250 = 250,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("251")]
        Item251 = 251,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("252")]
        Item252 = 252,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("260")]
        Item260 = 260,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("261")]
        Item261 = 261,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("262")]
        Item262 = 262,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("263")]
        Item263 = 263,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("270")]
        Item270 = 270,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("280")]
        Item280 = 280,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("300")]
        Item300 = 300,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("310")]
        Item310 = 310,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("320")]
        Item320 = 320,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("321")]
        Item321 = 321,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("322")]
        Item322 = 322,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("323")]
        Item323 = 323,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("324")]
        Item324 = 324,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("330")]
        Item330 = 330,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("331")]
        Item331 = 331,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("340")]
        Item340 = 340,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("341")]
        Item341 = 341,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("342")]
        Item342 = 342,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("343")]
        Item343 = 343,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("344")]
        Item344 = 344,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("345")]
        Item345 = 345,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("346")]
        Item346 = 346,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("350")]
        Item350 = 350,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("400")]
        Item400 = 400,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("401")]
        Item401 = 401,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("402")]
        Item402 = 402,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("403")]
        Item403 = 403,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("404")]
        Item404 = 404,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("405")]
        Item405 = 405,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("406")]
        Item406 = 406,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("410")]
        Item410 = 410,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("411")]
        Item411 = 411,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("412")]
        Item412 = 412,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("413")]
        Item413 = 413,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("414")]
        Item414 = 414,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("415")]
        Item415 = 415,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("416")]
        Item416 = 416,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("420")]
        Item420 = 420,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("421")]
        Item421 = 421,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("422")]
        Item422 = 422,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("430")]
        Item430 = 430,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("431")]
        Item431 = 431,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("432")]
        Item432 = 432,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("440")]
        Item440 = 440,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("441")]
        Item441 = 441,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("442")]
        Item442 = 442,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("443")]
        Item443 = 443,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("450")]
        Item450 = 450,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("451")]
        Item451 = 451,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("452")]
        Item452 = 452,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("453")]
        Item453 = 453,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("460")]
        Item460 = 460,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("461")]
        Item461 = 461,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("462")]
        Item462 = 462,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("481")]
        Item481 = 481,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("482")]
        Item482 = 482,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("483")]
        Item483 = 483,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("484")]
        Item484 = 484,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("485")]
        Item485 = 485,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("500")]
        Item500 = 500,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("510")]
        Item510 = 510,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("520")]
        Item520 = 520,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.SerializableAttribute()]
    public enum ФайлВерсФорм
    {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("4.4")]
        Item44 = 0,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.SerializableAttribute()]
    public enum ФайлДокументОрганизацияДеятельностьЛицензируемаяЛицензияВидДеят
    {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("01")]
        Item01 = 0,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("02")]
        Item02 = 1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("03")]
        Item03 = 2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("04")]
        Item04 = 3,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("05")]
        Item05 = 4,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.SerializableAttribute()]
    public enum ФайлДокументОрганизацияДеятельностьНелицензируемаяВидДеят
    {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("09")]
        Item09 = 0,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.SerializableAttribute()]
    public enum ФайлФормаОтчНомФорм
    {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("33")]
        Item33 = 0,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.SerializableAttribute()]
    public enum ФайлФормаОтчПризПериодОтч
    {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        Item3 = 0,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("6")]
        Item6 = 1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("9")]
        Item9 = 2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Item0 = 3,
    }
}
