/*
 * Holds four on/off switches for a database backup, each stored as a boolean XML attribute of the
 * same name and read as false when that attribute is absent.
 */
using System.Xml.Serialization;

namespace Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType
{
    public class BackupOptions
    {
        [XmlAttribute("EnableCheckSum")]
        public bool EnableCheckSum { get; set; }

        [XmlAttribute("VerifyAfterBackup")]
        public bool VerifyAfterBackup { get; set; }

        [XmlAttribute("UseSmo")]
        public bool UseSmo { get; set; }

        [XmlAttribute("CopyOnly")]
        public bool CopyOnly { get; set; }
    }
}
