using PRINORA.Channel.Contract.DataContract.Enum;

namespace Net.Tortevik.PRINORA.Context.Model.Job.Commands.Ext
{
    public static class JobStatusExt
    {
        public static JobRunStatus ToApplicationModel(this JobStatus status)
        {
            switch (status)
            {
                case JobStatus.Running:
                    return JobRunStatus.Executing;
                case JobStatus.Success:
                    return JobRunStatus.Success;
                case JobStatus.Failed:
                    return JobRunStatus.Failed;
                default:
                    return JobRunStatus.Unknown;
            }
        }

        /// <summary>The program's kind of a job from the service's: a backup job shows as a database backup.</summary>
        public static Job.JobType ToApplicationModel(this global::PRINORA.Channel.Contract.DataContract.Enum.JobType type)
        {
            switch (type)
            {
                case global::PRINORA.Channel.Contract.DataContract.Enum.JobType.Backup:
                    return Job.JobType.DataBaseBackup;
                case global::PRINORA.Channel.Contract.DataContract.Enum.JobType.Restore:
                    return Job.JobType.Restore;
                case global::PRINORA.Channel.Contract.DataContract.Enum.JobType.Maintenance:
                    return Job.JobType.Maintenance;
                default:
                    return Job.JobType.Unknown;
            }
        }

        public static global::PRINORA.Channel.Contract.DataContract.Enum.JobType ToServiceModel(this Job.JobType type)
        {
            switch (type)
            {
                case Job.JobType.Backup:
                case Job.JobType.DataBaseBackup:
                case Job.JobType.FileBackup:
                    return global::PRINORA.Channel.Contract.DataContract.Enum.JobType.Backup;
                case Job.JobType.Restore:
                    return global::PRINORA.Channel.Contract.DataContract.Enum.JobType.Restore;
                case Job.JobType.Maintenance:
                    return global::PRINORA.Channel.Contract.DataContract.Enum.JobType.Maintenance;
                default:
                    return global::PRINORA.Channel.Contract.DataContract.Enum.JobType.Unknown;
            }
        }
    }
}
