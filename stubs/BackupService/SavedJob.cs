// Stand-in for the backup service's job store: a job as SaveFullJob received it.
using System.Runtime.Serialization;
using PRINORA.Channel.Contract.DataContract;
using PRINORA.Channel.Contract.DataContract.Credentials;
using PRINORA.Channel.Contract.DataContract.Destination;
using PRINORA.Channel.Contract.DataContract.JobInfo;
using PRINORA.Channel.Contract.DataContract.ScheduleInfo;

namespace BackupService
{
    [DataContract]
    public class SavedJob
    {
        [DataMember] public int JobId { get; set; }
        [DataMember] public JobMetaInfo Meta { get; set; }
        [DataMember] public CredentialsShortInfo Credentials { get; set; }
        [DataMember] public BackupJobInfo Job { get; set; }
        [DataMember] public ScheduleInfo Schedule { get; set; }
        [DataMember] public BaseJobDestintionInfo[] Destinations { get; set; }
        [DataMember] public JobCommonSettingsInfo CommonSettings { get; set; }
        [DataMember] public PRINORA.Channel.Contract.DataContract.Enum.JobStatus Status { get; set; }
        [DataMember] public long LastBackupId { get; set; }
        [DataMember] public PRINORA.Channel.Contract.DataContract.JobInfo.JobCredentials.SystemCredentialsInfo SystemCredentials { get; set; }
        [DataMember] public SavedRun[] Runs { get; set; }
        [DataMember] public PRINORA.Channel.Contract.DataContract.Maintenance.MaintenanceJobInfo Maintenance { get; set; }
        [DataMember] public PRINORA.Channel.Contract.DataContract.Restore.RestoreJobInfo Restore { get; set; }
    }

    /// <summary>A run of a job: when, how it ended, and its log.</summary>
    [DataContract]
    public class SavedRun
    {
        [DataMember] public long BackupId { get; set; }
        [DataMember] public BackupType BackupType { get; set; }
        [DataMember] public System.DateTime StartTime { get; set; }
        [DataMember] public System.DateTime? EndTime { get; set; }
        [DataMember] public PRINORA.Channel.Contract.DataContract.Enum.JobStatus Status { get; set; }
        [DataMember] public string[] Objects { get; set; }
        [DataMember] public PRINORA.Channel.Contract.DataContract.JobLog.JobLogRecord[] Log { get; set; }
    }
}
