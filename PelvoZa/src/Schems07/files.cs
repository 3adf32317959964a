namespace PelvoZa.Schems07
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
        [System.Xml.Serialization.XmlEnum("200")]
        Item200 = 200,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2001")]
        Item2001 = 2001,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2002")]
        Item2002 = 2002,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2003")]
        Item2003 = 2003,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2004")]
        Item2004 = 2004,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("211")]
        Item211 = 211,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2111")]
        Item2111 = 2111,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2112")]
        Item2112 = 2112,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2113")]
        Item2113 = 2113,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2114")]
        Item2114 = 2114,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2115")]
        Item2115 = 2115,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("212")]
        Item212 = 212,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2121")]
        Item2121 = 2121,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2122")]
        Item2122 = 2122,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2123")]
        Item2123 = 2123,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2124")]
        Item2124 = 2124,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2125")]
        Item2125 = 2125,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2126")]
        Item2126 = 2126,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2127")]
        Item2127 = 2127,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2128")]
        Item2128 = 2128,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2129")]
        Item2129 = 2129,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("21210")]
        Item21210 = 21210,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("21211")]
        Item21211 = 21211,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("21212")]
        Item21212 = 21212,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("21213")]
        Item21213 = 21213,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("21214")]
        Item21214 = 21214,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("21215")]
        Item21215 = 21215,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("21216")]
        Item21216 = 21216,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("21217")]
        Item21217 = 21217,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("229")]
        Item229 = 229,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2291")]
        Item2291 = 2291,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2292")]
        Item2292 = 2292,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("230")]
        Item230 = 230,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("231")]
        Item231 = 231,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("232")]
        Item232 = 232,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2321")]
        Item2321 = 2321,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2322")]
        Item2322 = 2322,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2323")]
        Item2323 = 2323,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2324")]
        Item2324 = 2324,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2325")]
        Item2325 = 2325,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2326")]
        Item2326 = 2326,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2327")]
        Item2327 = 2327,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("233")]
        Item233 = 233,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2331")]
        Item2331 = 2331,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("234")]
        Item234 = 234,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2341")]
        Item2341 = 2341,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("235")]
        Item235 = 235,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2351")]
        Item2351 = 2351,
        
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
        [System.Xml.Serialization.XmlEnum("2521")]
        Item2521 = 2521,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2522")]
        Item2522 = 2522,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2523")]
        Item2523 = 2523,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("260")]
        Item260 = 260,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2601")]
        Item2601 = 2601,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2602")]
        Item2602 = 2602,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2603")]
        Item2603 = 2603,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2604")]
        Item2604 = 2604,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2605")]
        Item2605 = 2605,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2606")]
        Item2606 = 2606,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2607")]
        Item2607 = 2607,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2608")]
        Item2608 = 2608,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("270")]
        Item270 = 270,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("280")]
        Item280 = 280,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2801")]
        Item2801 = 2801,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2802")]
        Item2802 = 2802,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2803")]
        Item2803 = 2803,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2804")]
        Item2804 = 2804,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2805")]
        Item2805 = 2805,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2806")]
        Item2806 = 2806,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2807")]
        Item2807 = 2807,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2808")]
        Item2808 = 2808,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2809")]
        Item2809 = 2809,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("28010")]
        Item28010 = 28010,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("28011")]
        Item28011 = 28011,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("28012")]
        Item28012 = 28012,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("28013")]
        Item28013 = 28013,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("28014")]
        Item28014 = 28014,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("28015")]
        Item28015 = 28015,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("400")]
        Item400 = 400,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("401")]
        Item401 = 401,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4011")]
        Item4011 = 4011,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("402")]
        Item402 = 402,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("403")]
        Item403 = 403,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4031")]
        Item4031 = 4031,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4032")]
        Item4032 = 4032,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4033")]
        Item4033 = 4033,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4034")]
        Item4034 = 4034,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4035")]
        Item4035 = 4035,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4036")]
        Item4036 = 4036,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4037")]
        Item4037 = 4037,
        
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
        [System.Xml.Serialization.XmlEnum("4061")]
        Item4061 = 4061,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4062")]
        Item4062 = 4062,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("410")]
        Item410 = 410,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("411")]
        Item411 = 411,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4111")]
        Item4111 = 4111,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4112")]
        Item4112 = 4112,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4113")]
        Item4113 = 4113,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4114")]
        Item4114 = 4114,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("412")]
        Item412 = 412,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4121")]
        Item4121 = 4121,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("413")]
        Item413 = 413,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4131")]
        Item4131 = 4131,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("414")]
        Item414 = 414,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("415")]
        Item415 = 415,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4151")]
        Item4151 = 4151,
        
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
        [System.Xml.Serialization.XmlEnum("4211")]
        Item4211 = 4211,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4212")]
        Item4212 = 4212,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4213")]
        Item4213 = 4213,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4214")]
        Item4214 = 4214,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4215")]
        Item4215 = 4215,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4216")]
        Item4216 = 4216,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4217")]
        Item4217 = 4217,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4218")]
        Item4218 = 4218,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4219")]
        Item4219 = 4219,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("42110")]
        Item42110 = 42110,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("42111")]
        Item42111 = 42111,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("422")]
        Item422 = 422,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4221")]
        Item4221 = 4221,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("430")]
        Item430 = 430,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4301")]
        Item4301 = 4301,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4302")]
        Item4302 = 4302,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("431")]
        Item431 = 431,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4311")]
        Item4311 = 4311,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4312")]
        Item4312 = 4312,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4313")]
        Item4313 = 4313,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("432")]
        Item432 = 432,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4321")]
        Item4321 = 4321,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4322")]
        Item4322 = 4322,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("440")]
        Item440 = 440,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4401")]
        Item4401 = 4401,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4402")]
        Item4402 = 4402,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("441")]
        Item441 = 441,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4411")]
        Item4411 = 4411,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("442")]
        Item442 = 442,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4421")]
        Item4421 = 4421,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4422")]
        Item4422 = 4422,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("443")]
        Item443 = 443,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("450")]
        Item450 = 450,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4501")]
        Item4501 = 4501,
        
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
        [System.Xml.Serialization.XmlEnum("4531")]
        Item4531 = 4531,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("460")]
        Item460 = 460,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("461")]
        Item461 = 461,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4611")]
        Item4611 = 4611,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4612")]
        Item4612 = 4612,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4613")]
        Item4613 = 4613,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4614")]
        Item4614 = 4614,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4615")]
        Item4615 = 4615,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4616")]
        Item4616 = 4616,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4617")]
        Item4617 = 4617,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4618")]
        Item4618 = 4618,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4619")]
        Item4619 = 4619,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("46110")]
        Item46110 = 46110,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("46111")]
        Item46111 = 46111,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("462")]
        Item462 = 462,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4621")]
        Item4621 = 4621,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4622")]
        Item4622 = 4622,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4623")]
        Item4623 = 4623,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4624")]
        Item4624 = 4624,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4625")]
        Item4625 = 4625,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4626")]
        Item4626 = 4626,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4627")]
        Item4627 = 4627,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4628")]
        Item4628 = 4628,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4629")]
        Item4629 = 4629,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("46210")]
        Item46210 = 46210,
        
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
        [System.Xml.Serialization.XmlEnum("4841")]
        Item4841 = 4841,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("485")]
        Item485 = 485,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("4851")]
        Item4851 = 4851,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("538")]
        Item538 = 538,
    }

/// <remarks/>
[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
[System.Xml.Serialization.XmlType(AnonymousType=true)]
public enum ФайлДокументОрганизацияДеятельностьЛицензируемаяЛицензияВидДеят {
    
    /// <remarks/>
    [System.Xml.Serialization.XmlEnum("06")]
    Item06,
}

/// <remarks/>
[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
[System.Xml.Serialization.XmlType(AnonymousType=true)]
public enum ФайлДокументОрганизацияДеятельностьНелицензируемаяВидДеят {
    
    /// <remarks/>
    [System.Xml.Serialization.XmlEnum("12")]
    Item12,
}

/// <remarks/>
[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
[System.Xml.Serialization.XmlType(AnonymousType=true)]
public enum ФайлФормаОтчНомФорм {
    
    /// <remarks/>
    [System.Xml.Serialization.XmlEnum("37")]
    Item37,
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
