/*
 * Holds the server address and login for a job of the Sql kind as four XML attributes. The strings
 * read as null when their attribute is absent, and IntegratedSecurity reads as false.
 */
using System.Xml.Serialization;

namespace Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType.Sql
{
    public class SqlServerInfo
    {
        [XmlAttribute("Server")]
        public string Server{get; set;}

        [XmlAttribute("User")]
        public string UserName{get; set;}

        [XmlAttribute("Password")]
        public string XmlPassword{get; set;}

        [XmlAttribute("IntegratedSecurity")]
        public bool IntegratedSecurity{get; set;}
    }
}
