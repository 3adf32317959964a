/*
 * Extends the web-log options of CommonJobOptionsInfo with subfolder, local storage and backup
 * file-format choices.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.Common;

[DataContract]
public class CommonBackupOptionsInfo : CommonJobOptionsInfo
{
    [DataMember]
    public bool IsBackuptoSubFolder { get; set; }

    [DataMember]
    public LocalStorageMethod LocalStorageMethod { get; set; }

    [DataMember]
    public BackupFileFormatType BackupFileFormat { get; set; }
}
