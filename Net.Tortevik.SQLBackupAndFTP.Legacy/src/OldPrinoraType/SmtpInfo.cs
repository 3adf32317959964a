/*
 * Holds the SMTP settings for one notification message; EmailInfo uses it for its success and
 * failure mails. Several XML names differ from the property names (To, From, User, SSL), and
 * SmtpPort reads as 0 when the Port attribute is absent.
 */
using System.Xml.Serialization;

namespace Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType
{
    public class SmtpInfo
    {
        [XmlAttribute("To")]
        public string AddressTo { get; set; }
        
        [XmlAttribute("From")]
        public string AddressFrom { get; set; }

        [XmlAttribute("User")]
        public string SmtpUser { get; set; }

        [XmlAttribute("Password")]
        [Net.Tortevik.BackupCore.XSerialization.XmlEncryption("Password")]
        public string XmlPassword { get; set; }

        [XmlAttribute("SmtpServer")]
        public string SmtpServer { get; set; }

        [XmlAttribute("Port")]
        public ushort SmtpPort { get; set; }

        [XmlAttribute("SSL")]
        public bool EnableSsl { get; set; }
    }
}
