/*
 * Carries a retention span as two XML attributes, KeepMonths and KeepDays, each read as 0 when its
 * attribute is absent.
 */
using System.Xml.Serialization;

namespace Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType
{
    public class BackupKeepInfo
    {
        #region Properties

        [XmlAttribute("KeepMonths")]
        public int KeepMonths { get; set; }
        [XmlAttribute("KeepDays")]
        public int KeepDays { get; set; }

        #endregion
    }
}
