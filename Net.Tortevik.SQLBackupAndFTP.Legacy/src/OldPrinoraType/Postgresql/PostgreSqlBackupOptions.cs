/*
 * PostgreSQL backup options mapped to XML attributes, one per option. Each property is backed by a
 * nullable field, and its getter falls back to a Default* constant while that field is null. As a
 * result, an option missing from the file reads as its documented default rather than as the
 * type's zero value. Each *PropertyName constant doubles as the XML attribute name, so renaming
 * one changes which attribute is read.
 */
using System.Xml.Serialization;

namespace Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType.Postgresql
{
    public class PostgreSqlBackupOptions
    {
        /// <summary>
        /// Null means the option was never set. For example, a file without DataOnly reads false,
        /// and DataOnly="true" reads true.
        /// </summary>
        private bool? _dataOnly;
        public const bool DefaultDataOnly = false;
        public const string DataOnlyPropertyName = "DataOnly";

        [XmlAttribute(DataOnlyPropertyName)]
        public bool DataOnly
        {
            get { return _dataOnly ?? DefaultDataOnly; }
            set { _dataOnly = value; }
        }


        private bool? _blobs;
        /// <summary>
        /// Defaults to true, so a file with no Blobs attribute reads as true, not false.
        /// </summary>
        public const bool DefaultBlobs = true;
        public const string BlobsPropertyName = "Blobs";

        [XmlAttribute(BlobsPropertyName)]
        public bool Blobs
        {
            get { return _blobs ?? DefaultBlobs; }
            set { _blobs = value; }
        }


        private bool? _clean;
        public const bool DefaultClean = false;
        public const string CleanPropertyName = "Clean";

        [XmlAttribute(CleanPropertyName)]
        public bool Clean
        {
            get { return _clean ?? DefaultClean; }
            set { _clean = value; }
        }


        private bool? _create;
        /// <summary>
        /// Defaults to true when the attribute is absent.
        /// </summary>
        public const bool DefaultCreate = true;
        public const string CreatePropertyName = "Create";

        [XmlAttribute(CreatePropertyName)]
        public bool Create
        {
            get { return _create ?? DefaultCreate; }
            set { _create = value; }
        }


        private bool? _oids;
        /// <summary>
        /// Defaults to true when the attribute is absent. The constant's spelling is also the XML
        /// attribute name used for this option.
        /// </summary>
        public const bool DefaultOids = true;
        public const string OidsProeprtyName = "Oids";

        [XmlAttribute(OidsProeprtyName)]
        public bool Oids
        {
            get { return _oids ?? DefaultOids; }
            set { _oids = value; }
        }


        private bool? _schemaOnly;
        public const bool DefaultSchemaOnly = false;
        public const string SchemaOnlyPropertyName = "SchemaOnly";

        [XmlAttribute(SchemaOnlyPropertyName)]
        public bool SchemaOnly
        {
            get { return _schemaOnly ?? DefaultSchemaOnly; }
            set { _schemaOnly = value; }
        }


        private bool? _noOwner;
        public const bool DefaultNoOwner = false;
        public const string NoOwnerPropertyName = "NoOwner";

        [XmlAttribute(NoOwnerPropertyName)]
        public bool NoOwner
        {
            get { return _noOwner ?? DefaultNoOwner; }
            set { _noOwner = value; }
        }


        private bool? _noPrivileges;
        public const bool DefaultNoPrivileges = false;
        public const string NoPrivilegesPropertyName = "NoPrivileges";

        [XmlAttribute(NoPrivilegesPropertyName)]
        public bool NoPrivileges
        {
            get { return _noPrivileges ?? DefaultNoPrivileges; }
            set { _noPrivileges = value; }
        }


        private bool? _ifExists;
        public const bool DefaultIfExists = false;
        public const string IfExistsPropertyName = "IfExists";

        [XmlAttribute(IfExistsPropertyName)]
        public bool IfExists
        {
            get { return _ifExists ?? DefaultIfExists; }
            set { _ifExists = value; }
        }

        private int? _lockWaitTimeout;
        /// <summary>
        /// Read as 30000 when the attribute is absent.
        /// </summary>
        public const int DefaultLockWaitTimeout = 30000;
        public const string LockWaitTimeoutPropertyName = "LockWaitTimeout";

        [XmlAttribute(LockWaitTimeoutPropertyName)]
        public int LockWaitTimeout
        {
            get { return _lockWaitTimeout ?? DefaultLockWaitTimeout; }
            set { _lockWaitTimeout = value; }
        }


        /// <summary>
        /// Assigning null resets the value, so the getter returns the empty default string again
        /// rather than null.
        /// </summary>
        private string _customArguments;
        public const string DefaultCustomArguments = "";
        public const string CustomArgumentsPropertyName = "CustomArguments";

        [XmlAttribute(CustomArgumentsPropertyName)]
        public string CustomArguments
        {
            get { return _customArguments ?? DefaultCustomArguments; }
            set { _customArguments = value; }
        }
    }
}
