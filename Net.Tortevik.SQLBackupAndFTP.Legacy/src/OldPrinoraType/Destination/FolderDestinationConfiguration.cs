/*
 * Folder destination with optional credentials for reaching the target path. The password
 * attribute is marked with XmlEncryption, while the user name is stored plain.
 */
using System.Xml.Serialization;
using Net.Tortevik.BackupCore.XSerialization;

namespace Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType.Destination
{
    public class FolderDestinationConfiguration : DestinationConfigurationBase
    {
        public const string MetaKey = "Folder";

        [XmlAttribute("UserName")]
        public string UserName { get; set; }

        [XmlAttribute("Password")]
        [XmlEncryption("Password")]
        public string Password { get; set; }
    }
}
