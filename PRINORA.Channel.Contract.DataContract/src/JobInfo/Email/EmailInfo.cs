/*
 * Email notification settings for a job: an on switch, success and failure texts, backup-type
 * selectors, optional SMTP settings and an optional long-running-job alert.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.JobInfo.Email;

[DataContract]
public class EmailInfo
{
    [DataMember]
    public bool Enabled { get; set; }

    [DataMember]
    public string? Success { get; set; }

    [DataMember]
    public string? Failure { get; set; }

    /// <summary>
    /// Kept separate from the optional SuccessBackupTypes array below; the two members are
    /// independent and may differ.
    /// </summary>
    [DataMember]
    public BackupTypes BackupTypes { get; set; }

    [DataMember]
    public EmailAdvancedSettingsInfo? EmailAdvancedSettingsInfo { get; set; }

    [DataMember]
    public BackupType[]? SuccessBackupTypes { get; set; }

    [DataMember]
    public JobRunsTooLongAlertInfo? JobRunsTooLongAlert { get; set; }
}
