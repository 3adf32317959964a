namespace Net.Tortevik.PRINORA.Context.Model.Job
{
    /// <summary>
    /// The kind of a job as the program shows it: a backup job is a database or a folder backup.
    /// </summary>
    public enum JobType
    {
        Unknown,
        Backup,
        DataBaseBackup,
        /// <summary>A backup job, as the destination controls name it.</summary>
        Normal = DataBaseBackup,
        FileBackup,
        Restore,
        Maintenance
    }

    /// <summary>The save indicator of a job in the list.</summary>
    public enum SaveJobState
    {
        None,
        Progress,
        Save,
        Active,
        ActiveHidden
    }

    /// <summary>The state of a job's last or current run.</summary>
    public enum JobRunStatus
    {
        Unknown,
        Executing,
        Scheduled,
        Success,
        Failed
    }
}
