/*
 * Holds the include and exclude file-mask lists for folder backups; both are interface-typed
 * collections whose items are written as FileMask elements, each paired with an XmlDataType marker
 * naming ObservableCollection<string>.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using Net.Tortevik.BackupCore.XSerialization;

namespace Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType
{
    public class FoldersBackupInfo
    {
        [XmlArray("IncludeFileMasks")]
        [XmlDataType(typeof(ObservableCollection<string>))]
        [XmlArrayItem("FileMask", Type = typeof(string))]
        public ICollection<string> IncludeFileMasks { get; set; }

        [XmlArray("ExcludeFileMasks")]
        [XmlDataType(typeof(ObservableCollection<string>))]
        [XmlArrayItem("FileMask", Type = typeof(string))]
        public ICollection<string> ExcludeFileMasks { get; set; }
    }
}
