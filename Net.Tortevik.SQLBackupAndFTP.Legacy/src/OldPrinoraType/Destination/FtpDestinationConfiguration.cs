/*
 * Describes one FTP destination as it was stored in an old job file, with each property read from
 * and written to the XML attribute of the same name. The data connection and protocol are typed
 * directly as the current channel contract's FTP enums through the aliases below, so their
 * attribute text has to match those enums' member names.
 */
using System.Xml.Serialization;
using Net.Tortevik.BackupCore.XSerialization;
using FtpDataConnection = PRINORA.Channel.Contract.DataContract.Destination.Ftp.FtpConnectionType;
using FtpProtocol = PRINORA.Channel.Contract.DataContract.Destination.Ftp.FtpProtocol;

namespace Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType.Destination
{
    public class FtpDestinationConfiguration : DestinationConfigurationBase
    {
        public const string MetaKey = "FTP";

        [XmlAttribute("Uri")]
        public string Uri { get; set; }

        /// <summary>
        /// Port and Uri are separate attributes.
        /// </summary>
        [XmlAttribute("Port")]
        public int Port { get; set; }

        [XmlAttribute("UserName")]
        public string UserName { get; set; }

        [XmlAttribute("Password")]
        [XmlEncryption("Password")]
        public string Password { get; set; }

        /// <summary>
        /// Password carries XmlEncryption. The other connection settings do not.
        /// </summary>
        [XmlAttribute("DataConnection")]
        public FtpDataConnection DataConnection { get; set; }

        /// <summary>
        /// Like DataConnection, this is read by enum member name into the contract's FtpProtocol,
        /// using the alias above.
        /// </summary>
        [XmlAttribute("Protocol")]
        public FtpProtocol Protocol { get; set; }

        [XmlAttribute("TraceLog")]
        public bool TraceLog { get; set; }

        /// <summary>
        /// The nullable properties below stay null when no value was set, which is distinct from
        /// zero.
        /// </summary>
        [XmlAttribute("PartLength")]
        public int? PartLength { get; set; }

        [XmlAttribute("UseControlAddressForPassive")]
        public bool UseControlAddressForPassive { get; set; }

        [XmlAttribute("TempFileExtension")]
        public string TempFileExtension { get; set; }

        [XmlAttribute("UseTempUpload")]
        public bool UseTempUpload { get; set; }

        /// <summary>
        /// This setting is not nullable like the ones around it, so a missing attribute leaves 0
        /// rather than null.
        /// </summary>
        [XmlAttribute("MaxTransferRate")]
        public int MaxTransferRate { get; set; }

        /// <summary>
        /// An unsigned type, so it cannot hold a negative value.
        /// </summary>
        [XmlAttribute("BufferSize")]
        public uint? BufferSize { get; set; }

        /// <summary>
        /// A long, so the size can go beyond the int range.
        /// </summary>
        [XmlAttribute("MaxFileSize")]
        public long? MaxFileSize { get; set; }

        [XmlAttribute("Timeout")]
        public int? Timeout { get; set; }
    }
}
