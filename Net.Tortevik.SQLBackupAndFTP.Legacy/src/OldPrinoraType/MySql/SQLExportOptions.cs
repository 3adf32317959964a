/*
 * Holds the settings for exporting a MySQL database as an SQL script, persisted as one XML
 * attribute per option. The constructor calls SetDefaults, so every new instance starts from the
 * default profile. This includes one built by XmlSerializer before it applies attributes, so any
 * attribute the XML omits keeps its default value. Copy() and Copy(source) duplicate the settings
 * field by field through the public setters, so the MaxAllowedPacket cap and the change
 * notification also run while copying. The PropertyChanged event is declared here, but only one
 * setter raises it.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using SqlCompatibility = PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.MySql.MySqlCompatibility;
using FileCharSet = PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.PhpMyAdmin.PhpMyAdminFileCharSet;

namespace Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType.MySql
{
    /// <summary>
    /// Declares no base type or interface; PropertyChanged is a plain public event of this class.
    /// </summary>
    public class SQLExportOptions
    {
        #region сonstants
        /// <summary>
        /// Each constant equals both the XmlAttribute name and the property name of one setting,
        /// and is internal so other code in the same assembly can refer to it.
        /// </summary>
        internal const string PROPERTY_SQLHeaderComment = "SQLHeaderComment";
        internal const string PROPERTY_SQLIncludeComments = "SQLIncludeComments";
        internal const string PROPERTY_SqlUseTransaction = "SqlUseTransaction";
        internal const string PROPERTY_SqlDisableFk = "SqlDisableFk";
        internal const string PROPERTY_SQLCompatibility = "SQLCompatibility";
        internal const string PROPERTY_SqlDropDatabase = "SqlDropDatabase";
        internal const string PROPERTY_SqlStructure = "SqlStructure";
        internal const string PROPERTY_SqlDropTable = "SqlDropTable";
        internal const string PROPERTY_SqlIfNotExists = "SqlIfNotExists";
        internal const string PROPERTY_SqlAutoIncrement = "SqlAutoIncrement";
        internal const string PROPERTY_SqlBackQuotes = "SqlBackQuotes";
        internal const string PROPERTY_SqlProcedureFunction = "SqlProcedureFunction";
        internal const string PROPERTY_SqlDates = "SqlDates";
        internal const string PROPERTY_SqlData = "SqlData";
        internal const string PROPERTY_SqlColumns = "SqlColumns";
        internal const string PROPERTY_SqlExtended = "SqlExtended";
        internal const string PROPERTY_SqlMaxQuerySize = "SqlMaxQuerySize";
        internal const string PROPERTY_MaxAllowedPacket = "MaxAllowedPacket";
        internal const string PROPERTY_SqlDelayed = "SqlDelayed";
        internal const string PROPERTY_SqlIgnore = "SqlIgnore";
        internal const string PROPERTY_SqlHexForBlob = "SqlHexForBlob";
        internal const string PROPERTY_SqlType = "SqlType";
        internal const string PROPERTY_NoCreateDatabaseStatement = "NoCreateDatabaseStatement";
        internal const string PROPERTY_Compression = "Compression";
        internal const string PROPERTY_LockTables = "LockTables";
        internal const string PROPERTY_DefineMySqlPasswordInEnvVariable = "DefineMySqlPasswordInEnvVariable";
        internal const string PROPERTY_ExtraCommandLineParams = "ExtraCommandLineParams";
        internal const string PROPERTY_CharSet = "CharSet";
        #endregion

        /// <summary>
        /// Raised with a property name whenever a setter calls NotifyPropertyChanged; as written,
        /// only NoCreateDatabaseStatement does so, and changes to the other settings raise nothing.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string name)
        {
            // The null check stops an instance with no subscribers from throwing when a setter
            // runs. This matters during construction, because SetDefaults assigns
            // NoCreateDatabaseStatement before anyone can subscribe.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Runs SetDefaults, which raises PropertyChanged once for NoCreateDatabaseStatement; no
        /// handler can be attached yet at this point, so that call does nothing.
        /// </summary>
        public SQLExportOptions()
        {
            SetDefaults();
        }

        #region Properties
        /// <summary>
        /// This is free text: SetDefaults makes it empty rather than null, but a null assigned
        /// later, or copied from a source that holds null, is kept as null.
        /// </summary>
        private string _sqlHeaderComment;
        [XmlAttribute("SQLHeaderComment")]
        public string SQLHeaderComment
        {
            get
            {
                return _sqlHeaderComment;
            }
            set
            {
                _sqlHeaderComment = value;
            }
        }

        private bool _sqlIncludeComments;
        [XmlAttribute("SQLIncludeComments")]
        public bool SQLIncludeComments
        {
            get
            {
                return _sqlIncludeComments;
            }
            set
            {
                _sqlIncludeComments = value;
            }
        }

        private bool _sqlUseTransaction;
        [XmlAttribute("SqlUseTransaction")]
        public bool SqlUseTransaction
        {
            get
            {
                return _sqlUseTransaction;
            }
            set
            {
                _sqlUseTransaction = value;
            }
        }

        private bool _sqlDisableFk;
        [XmlAttribute("SqlDisableFk")]
        public bool SqlDisableFk
        {
            get
            {
                return _sqlDisableFk;
            }
            set
            {
                _sqlDisableFk = value;
            }
        }

        /// <summary>
        /// Uses the MySqlCompatibility enum from the PRINORA contract under the alias
        /// SqlCompatibility; its None member is the default.
        /// </summary>
        private SqlCompatibility _sqlCompatibility;
        [XmlAttribute("SQLCompatibility")]
        public SqlCompatibility SQLCompatibility
        {
            get
            {
                return _sqlCompatibility;
            }
            set
            {
                _sqlCompatibility = value;
            }
        }

        private bool _sqlDropDatabase;
        [XmlAttribute("SqlDropDatabase")]
        public bool SqlDropDatabase
        {
            get
            {
                return _sqlDropDatabase;
            }
            set
            {   
                _sqlDropDatabase = value;
            }
        }

        private bool _sqlStructure;
        [XmlAttribute("SqlStructure")]
        public bool SqlStructure
        {
            get
            {
                return _sqlStructure;
            }
            set
            {
                _sqlStructure = value;
            }
        }

        private bool _sqlDropTable;
        [XmlAttribute("SqlDropTable")]
        public bool SqlDropTable
        {
            get
            {
                return _sqlDropTable;
            }
            set
            {
                _sqlDropTable = value;
            }
        }

        private bool _sqlIfNotExists;
        [XmlAttribute("SqlIfNotExists")]
        public bool SqlIfNotExists
        {
            get
            {
                return _sqlIfNotExists;
            } 
            set
            { 
                _sqlIfNotExists = value;
            }
        }

        private bool _sqlAutoIncrement;
        [XmlAttribute("SqlAutoIncrement")]
        public bool SqlAutoIncrement
        {
            get
            {
                return _sqlAutoIncrement;
            }
            set
            {
                _sqlAutoIncrement = value;
            }
        }

        private bool _sqlBackQuotes;
        [XmlAttribute("SqlBackQuotes")]
        public bool SqlBackQuotes
        {
            get
            {
                return _sqlBackQuotes;
            }
            set
            {
                _sqlBackQuotes = value;
            }
        }

        private bool _sqlProcedureFunction;
        [XmlAttribute("SqlProcedureFunction")]
        public bool SqlProcedureFunction
        {
            get
            {
                return _sqlProcedureFunction;
            }
            set
            {
                _sqlProcedureFunction = value;
            }
        }

        private bool _sqlDates;
        [XmlAttribute("SqlDates")]
        public bool SqlDates
        {
            get
            {
                return _sqlDates;
            }
            set
            {
                _sqlDates = value;
            }
        }

        private bool _sqlData;
        [XmlAttribute("SqlData")]
        public bool SqlData
        {
            get
            {
                return _sqlData;
            }
            set
            {
                _sqlData = value;
            }
        }

        private bool _sqlColumns;
        [XmlAttribute("SqlColumns")]
        public bool SqlColumns
        {
            get
            {
                return _sqlColumns;
            }
            set
            {
                _sqlColumns = value;
            }
        }

        private bool _sqlExtended;
        [XmlAttribute("SqlExtended")]
        public bool SqlExtended
        {
            get
            {
                return _sqlExtended;
            }
            set
            {
                _sqlExtended = value;
            }
        }

        /// <summary>
        /// SetDefaults sets this to 50000. Unlike MaxAllowedPacket it has no upper bound, so any
        /// int, including zero or a negative number, is stored as given.
        /// </summary>
        private int _sqlMaxQuerySize;
        [XmlAttribute("SqlMaxQuerySize")]
        public int SqlMaxQuerySize
        {
            get
            {
                return _sqlMaxQuerySize;
            }
            set
            {
                _sqlMaxQuerySize = value;
            }
        }

        /// <summary>
        /// Backing field for MaxAllowedPacket; as a ushort it can hold 0 to 65535, but the setter
        /// keeps it at or below 1024.
        /// </summary>
        private ushort _max_allowed_packet;
        [XmlAttribute("MaxAllowedPacket")]
        public ushort MaxAllowedPacket
        {
            get
            {
                return _max_allowed_packet;
            }
            set
            {
                // Caps the value at 1024: assigning 4096 stores 1024, assigning 512 stores 512,
                // and 0 is accepted. XmlSerializer goes through this setter, so an XML attribute
                // above 1024 is also reduced on load. An attribute above 65535 cannot be read as a
                // ushort at all.
                if (value > 1024)
                    value = 1024;

                _max_allowed_packet = value;
            }
        }

        private bool _sqlDelayed;
        [XmlAttribute("SqlDelayed")]
        public bool SqlDelayed
        {
            get
            {
                return _sqlDelayed;
            }
            set
            {
                _sqlDelayed = value;
            }
        }

        private bool _sqlIgnore;
        [XmlAttribute("SqlIgnore")]
        public bool SqlIgnore
        {
            get
            {
                return _sqlIgnore;
            }
            set
            {
                _sqlIgnore = value;
            }
        }

        private bool _sqlHexForBlob;
        [XmlAttribute("SqlHexForBlob")]
        public bool SqlHexForBlob
        {
            get
            {
                return _sqlHexForBlob;
            }
            set
            {
                _sqlHexForBlob = value;
            }
        }

        private SqlType _sqlType;
        [XmlAttribute("SqlType")]
        public SqlType SqlType
        {
            get
            {
                return _sqlType;
            }
            set
            {
                _sqlType = value;
            }
        }

        private bool _noCreateDatabaseStatement;
        [XmlAttribute("NoCreateDatabaseStatement")]
        public bool NoCreateDatabaseStatement
        {
            get
            {
                return _noCreateDatabaseStatement;
            }
            set
            {
                _noCreateDatabaseStatement = value;
                // This is the only setter that notifies. It raises PropertyChanged with the
                // NoCreateDatabaseStatement name on every assignment, even when the value is
                // unchanged, including during SetDefaults and Copy.
                NotifyPropertyChanged(PROPERTY_NoCreateDatabaseStatement);
            }
        }

        private bool _lockTables;
        [XmlAttribute("LockTables")]
        public bool LockTables
        {
            get
            {
                return _lockTables;
            }
            set
            {
                _lockTables = value;
            }
        }

        private bool _defineMySqlPasswordInEnvVariable;
        [XmlAttribute("DefineMySqlPasswordInEnvVariable")]
        public bool DefineMySqlPasswordInEnvVariable
        {
            get
            {
                return _defineMySqlPasswordInEnvVariable;
            }
            set
            {
                _defineMySqlPasswordInEnvVariable = value;
            }
        }

        /// <summary>
        /// Not touched by SetDefaults, so it stays null on a new instance until it is assigned or
        /// read from an ExtraCommandLineParams attribute.
        /// </summary>
        private string _extraCommandLineParams;
        [XmlAttribute("ExtraCommandLineParams")]
        public string ExtraCommandLineParams
        {
            get
            {
                return _extraCommandLineParams;
            }
            set
            {
                _extraCommandLineParams = value;
            }
        }

        /// <summary>
        /// Uses the PhpMyAdminFileCharSet enum from the PRINORA contract under the alias
        /// FileCharSet; utf_8 is the default.
        /// </summary>
        private FileCharSet _charSet;
        [XmlAttribute("CharSet")]
        public FileCharSet CharSet
        {
            get
            {
                return _charSet;
            }
            set
            {
                _charSet = value;
            }
        } 
        #endregion

        /// <summary>
        /// Resets every setting except ExtraCommandLineParams to the default profile. SqlStructure,
        /// SqlData, SqlColumns, SqlExtended, SqlHexForBlob, SqlBackQuotes, SqlIfNotExists and
        /// SQLIncludeComments become true, SqlType becomes INSERT, SqlMaxQuerySize becomes 50000
        /// and MaxAllowedPacket becomes 1024. It overwrites whatever was loaded or set before, so
        /// calling it on a populated instance discards those values. It also raises PropertyChanged
        /// once for NoCreateDatabaseStatement.
        /// </summary>
        public void SetDefaults()
        {
            SQLHeaderComment = string.Empty;
            SQLIncludeComments = true;
            SqlUseTransaction = false;
            SqlDisableFk = false;
            SQLCompatibility = SqlCompatibility.None; 
            SqlDropDatabase = false;
            SqlStructure = true;
            SqlDropTable = false;
            SqlIfNotExists = true;
            SqlAutoIncrement = true;
            SqlBackQuotes = true;
            SqlProcedureFunction = false;
            SqlDates = false;
            SqlData = true;
            SqlColumns = true;
            SqlExtended = true;
            SqlMaxQuerySize = 50000;
            SqlDelayed = false;
            SqlIgnore = false;
            SqlHexForBlob = true;
            SqlType = SqlType.INSERT;
            // Set through the property, so the cap in its setter applies; 1024 equals the cap
            // exactly and is stored unchanged.
            MaxAllowedPacket = 1024;
            NoCreateDatabaseStatement = false;
            LockTables = false;
            DefineMySqlPasswordInEnvVariable = false;
            LockTables = true;
            CharSet = FileCharSet.utf_8;
        }
        
        /// <summary>
        /// Builds a new instance, which first receives defaults from its constructor, then
        /// overwrites every setting from this one through Copy(source). The result shares no state
        /// with this object other than string references, and event subscribers are not carried
        /// over, because the new instance's PropertyChanged starts out null.
        /// </summary>
        public SQLExportOptions Copy()
        {
            var options = new SQLExportOptions();
            options.Copy(this);
            return options;
        }

        /// <summary>
        /// Copies each setting from source into this instance through the setters, so the target's
        /// MaxAllowedPacket cap applies and its PropertyChanged handlers fire once for
        /// NoCreateDatabaseStatement. A null source throws NullReferenceException at the first
        /// read. A setting missing from this list keeps whatever value the target already had.
        /// </summary>
        public void Copy(SQLExportOptions source)
        {
            SQLHeaderComment = source.SQLHeaderComment;
            SQLIncludeComments = source.SQLIncludeComments;
            SqlUseTransaction = source.SqlUseTransaction;
            SqlDisableFk = source.SqlDisableFk;
            SQLCompatibility = source.SQLCompatibility;
            SqlDropDatabase = source.SqlDropDatabase;
            SqlStructure = source.SqlStructure;
            SqlDropTable = source.SqlDropTable;
            SqlIfNotExists = source.SqlIfNotExists;
            SqlAutoIncrement = source.SqlAutoIncrement;
            SqlBackQuotes = source.SqlBackQuotes;
            SqlProcedureFunction = source.SqlProcedureFunction;
            SqlDates = source.SqlDates;
            SqlData = source.SqlData;
            SqlColumns = source.SqlColumns;
            SqlExtended = source.SqlExtended;
            SqlMaxQuerySize = source.SqlMaxQuerySize;
            SqlDelayed = source.SqlDelayed;
            SqlIgnore = source.SqlIgnore;
            SqlHexForBlob = source.SqlHexForBlob;
            SqlType = source.SqlType;
            MaxAllowedPacket = source.MaxAllowedPacket;
            NoCreateDatabaseStatement = source.NoCreateDatabaseStatement;
            LockTables = source.LockTables;
            DefineMySqlPasswordInEnvVariable = source.DefineMySqlPasswordInEnvVariable;
            // Copied even though SetDefaults leaves it alone, so a null in source becomes null
            // here.
            ExtraCommandLineParams = source.ExtraCommandLineParams;
            CharSet = source.CharSet;
        }
    }
}
