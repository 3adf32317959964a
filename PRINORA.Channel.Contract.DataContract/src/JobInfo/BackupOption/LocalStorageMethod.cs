using System.Runtime.Serialization;
namespace PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption
{
    /// <summary>
    /// Byte-backed. The serialized value is the member name, so renaming a member breaks peers that
    /// still send the old name.
    /// </summary>
    [DataContract]
    public enum LocalStorageMethod : byte
    {
        // Wenn das Job Server- und Agent-Datenbank auf demselben Computer gesichert werden sollen
        [EnumMember] BackBackupAllAndSend,

        // Ansonsten ist es einfacher, nur eine SQL-Sicherung zu kopieren
        [EnumMember] BackupOneAndSend,

        [EnumMember] RetentionDay
    }
}
