/*
 * Azure storage destination settings read from the legacy job XML as attributes. Only AccessKey is
 * marked with XmlEncryption; the account and container names are stored plain.
 */
using System.Xml.Serialization;
using Net.Tortevik.BackupCore.XSerialization;

namespace Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType.Destination
{
    public class AzureStorageConfiguration : DestinationConfigurationBase
    {
        public const string MetaKey = "AzureStorage";

        [XmlAttribute("AccountName")]
        public string AccountName { get; set; }

        [XmlAttribute("AccessKey")]
        [XmlEncryption("AccessKey")]
        public string AccessKey { get; set; }

        [XmlAttribute("ContainerName")]
        public string ContainerName { get; set; }

        [XmlAttribute("UseHttps")]
        public bool UseHttps { get; set; }
    }
}
