/*
 * Holds one entry of a job's folder list, stored as the XML attributes Path and Name on a Folder
 * element.
 */
using System.Xml.Serialization;

namespace Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType
{
    public class BackupFolder
    {
        [XmlAttribute("Path")]
        public string Path
        {
            get;
            set;
        }

        [XmlAttribute("Name")]
        public string Name
        {
            get;
            set;
        }
    }
}
