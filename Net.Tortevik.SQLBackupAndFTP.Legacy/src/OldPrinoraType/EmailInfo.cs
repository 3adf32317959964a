/*
 * Groups a job's e-mail notification settings: separate SMTP settings for success and failure
 * messages, plus flags choosing which backup kinds trigger a success message.
 */
using System.Xml.Serialization;
using Net.Tortevik.BackupCore.XSerialization;

namespace Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType
{
    public class EmailInfo
    {
        [XmlAttribute("SendOnDiffSuccess")]
        public bool SendOnDiffSuccess { get; set; }

        [XmlAttribute("SendOnTranSuccess")]
        public bool SendOnTranSuccess { get; set; }
        
        [XmlElement("SuccessMail")]
        [XmlDataType(typeof(SmtpInfo))]
        public SmtpInfo SuccessMail { get; set; }

        [XmlElement("FailureMail")]
        [XmlDataType(typeof(SmtpInfo))]
        public SmtpInfo FailureMail { get; set; }

        [XmlAttribute("ZeroConfig")]
        public bool ZeroConfig { get; set; }

        /// <summary>
        /// Written as a child element named Enable, unlike the attribute-based flags above.
        /// </summary>
        [XmlElement("Enable")]
        public bool Enabled { get; set; }
    }
}
