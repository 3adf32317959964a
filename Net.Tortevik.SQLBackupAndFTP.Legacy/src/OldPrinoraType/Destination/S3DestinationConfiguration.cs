/*
 * Describes one Amazon S3 destination as it was stored in an old job file, with each property read
 * from and written to the XML attribute of the same name. The storage class is typed directly as
 * the current contract's enum through the alias below.
 */
using System.Xml.Serialization;
using Net.Tortevik.BackupCore.XSerialization;
using S3StorageClass = PRINORA.Channel.Contract.DataContract.Destination.AmazonS3.AmazonS3StorageClass;

namespace Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType.Destination
{
    public class S3DestinationConfiguration : DestinationConfigurationBase
    {
        public const string MetaKey = "AmazonS3";

        /// <summary>
        /// SecretKey carries XmlEncryption. AccessKey does not.
        /// </summary>
        [XmlAttribute("AccessKey")]
        public string AccessKey { get; set; }

        [XmlAttribute("SecretKey")]
        [XmlEncryption("SecretKey")]
        public string SecretKey { get; set; }

        [XmlAttribute("Bucket")]
        public string Bucket { get; set; }

        /// <summary>
        /// Unlike the FTP Timeout, this one is not nullable, so a missing attribute leaves 0.
        /// </summary>
        [XmlAttribute("Timeout")]
        public int Timeout { get; set; }

        /// <summary>
        /// Read by enum member name into AmazonS3StorageClass.
        /// </summary>
        [XmlAttribute("StorageClass")]
        public S3StorageClass StorageClass { get; set; }

        [XmlAttribute("UseSsl")]
        public bool UseSsl { get; set; }

        [XmlAttribute("ServerSideEncryption")]
        public bool ServerSideEncryption { get; set; }

        /// <summary>
        /// A byte, so at most 255. A null value is distinct from zero.
        /// </summary>
        [XmlAttribute("MaxConcurrentUploads")]
        public byte? MaxConcurrentUploads { get; set; }

        /// <summary>
        /// Nullable like MaxConcurrentUploads, but an int, so it is not capped at 255.
        /// </summary>
        [XmlAttribute("ChunkSize")]
        public int? ChunkSize { get; set; }
    }
}
