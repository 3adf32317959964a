using System;
using System.Collections.ObjectModel;
using System.Linq;
using Net.Tortevik.PRINORA.Context.Model.Common;
using Net.Tortevik.PRINORA.Context.Model.Destination;
using Net.Tortevik.PRINORA.Context.Model.Job.Commands.Ext;
using Net.Tortevik.PRINORA.Context.Model.Job.Schedule;
using PRINORA.Channel.Contract.DataContract;
using Net.Tortevik.PRINORA.Context.Model.Job.JobInfo.Dbms;
using Net.Tortevik.PRINORA.Context.Model.Job.JobInfo.Scripts;
using Net.Tortevik.PRINORA.Context.Model.JobCredentials;
using PRINORA.Channel.Contract.DataContract.JobInfo;
using PRINORA.Channel.Contract.DataContract.JobInfo.DatabaseBackup;
using PRINORA.Channel.Contract.Tools;

namespace Net.Tortevik.PRINORA.Context.Model.Job
{
    /// <summary>A job's name.</summary>
    public abstract class JobBaseModel : ModelBase
    {
        private string _jobName;

        public string JobName
        {
            get => _jobName;
            set => SetProperty(ref _jobName, value);
        }
    }

    /// <summary>
    /// The settings of the job opened in the editor. Saving the name of a new job makes it in the service and
    /// gives it its id.
    /// </summary>
    public abstract class BaseJobSettingsModel : JobBaseModel
    {
        private int? _jobId;

        protected BaseJobSettingsModel(JobItemsModel jobItems, int? jobId, string jobName, JobType jobType)
        {
            JobItems = jobItems;
            _jobId = jobId;
            JobName = jobName;
            JobType = new ValueModel<JobType>(jobType);
            SaveJobMetaInfoCommand = CommandFactory.Create(_ => SaveJobMetaInfo());
        }

        public JobItemsModel JobItems { get; }

        public int? JobId
        {
            get => _jobId;
            private set => SetProperty(ref _jobId, value);
        }

        public ValueModel<JobType> JobType { get; }

        /// <summary>Saves the name and kind of the job; a new job gets its id, and so does its entry in the list.</summary>
        public AbstractCommand SaveJobMetaInfoCommand { get; }

        private void SaveJobMetaInfo()
        {
            var oldId = JobId;
            var meta = new JobMetaInfo { Name = JobName, JobType = JobType.Value.ToServiceModel() };
            var id = AppModel.Instance.AppController.ChannelHandler.RunF(service => service.SaveJobMetaInfo(oldId, meta));
            var item = JobItems?.Jobs.FirstOrDefault(job => job.JobId == oldId);
            JobId = id;
            if (item != null)
            {
                item.JobId = id;
                item.JobName = JobName;
            }
        }

        internal static BaseJobSettingsModel Create(JobItemsModel jobItems, BaseJobSettingsInfo info)
        {
            if (info is JobSettingInfo backup)
            {
                return new BackupJobSettingsModel(jobItems, backup);
            }

            throw new NotSupportedException("The editor of " + info.JobType + " jobs is not in this build.");
        }

        internal static BaseJobSettingsModel CreateNew(JobItemsModel jobItems, JobItemModel job)
        {
            switch (job.JobType.Value)
            {
                case Job.JobType.DataBaseBackup:
                case Job.JobType.FileBackup:
                    return new BackupJobSettingsModel(jobItems, new JobSettingInfo { JobName = job.JobName, JobType = job.JobType.Value.ToServiceModel(), HasValue = true });
                default:
                    throw new NotSupportedException("The editor of " + job.JobType.Value + " jobs is not in this build.");
            }
        }

        /// <summary>The job's id, or the error to show when the job was never saved.</summary>
        internal int RequireJobId() => JobId ?? throw new InvalidOperationException("The job has not been saved yet.");
    }

    /// <summary>A database or folder backup job: what it backs up, its schedule and its destinations.</summary>
    public class BackupJobSettingsModel : BaseJobSettingsModel, IWithDestinations
    {
        public BackupJobSettingsModel(JobItemsModel jobItems, JobSettingInfo info)
            : base(jobItems, info.JobId, info.JobName, info.JobType.ToApplicationModel() == Job.JobType.Unknown ? Job.JobType.DataBaseBackup : info.JobType.ToApplicationModel())
        {
            JobCredentials = new CredentialsShortItemModel(info.JobId == null ? null
                : AppModel.Instance.AppController.ChannelHandler.RunF(service => service.GetJobCredentials(info.JobId.Value)));
            JobInfo = new JobInfoModel(this, info.JobInfo ?? new BackupJobInfo());
            ScheduleInfo = new ScheduleInfoModel(this, info.ScheduleInfo);
            DestinationItems = new JobDestinationItemsModel(this, info.Destinations);
        }

        /// <summary>The job's database server connection; its Id is null until one is chosen.</summary>
        public CredentialsShortItemModel JobCredentials { get; }

        public JobInfoModel JobInfo { get; }

        public ScheduleInfoModel ScheduleInfo { get; }

        public JobDestinationItemsModel DestinationItems { get; }
    }

    /// <summary>What a backup job backs up (its databases), as the service keeps it.</summary>
    public class JobInfoModel : ModelBase, IWithDatabaseItems
    {
        private readonly BaseJobSettingsModel _job;
        private DatabaseItemsModel _databaseItems;

        public JobInfoModel(BackupJobSettingsModel job, BackupJobInfo info)
        {
            _job = job;
            Info = info;
            var data = info.DataBackupInfo ?? new DataBackupInfo();
            _databaseItems = new DatabaseItemsModel(() => job.JobCredentials?.Id, data.AllNonSystemDatabases,
                new ObservableCollection<DatabaseModel>((data.DataBases ?? new DbInfo[0]).Select(x => new DatabaseModel(x.Name, x.IsSystem, true, ElementStatus.Ok, x.Name))));
            ScriptsInfo = new ScriptsInfoModel(this, info.ScriptsInfo);
            SaveJobInfoCommand = CommandFactory.Create(_ => Save());
        }

        public BackupJobInfo Info { get; }

        public BackupJobSettingsModel JobSettings => (BackupJobSettingsModel)_job;

        public ScriptsInfoModel ScriptsInfo { get; }

        public DatabaseItemsModel DatabaseItems
        {
            get => _databaseItems;
            set => SetProperty(ref _databaseItems, value);
        }

        public AbstractCommand SaveJobInfoCommand { get; }

        private void Save()
        {
            Info.DataBackupInfo ??= new DataBackupInfo();
            Info.DataBackupInfo.AllNonSystemDatabases = DatabaseItems.AllNonSystemDatabases;
            Info.DataBackupInfo.DataBases = DatabaseItems.Databases.Where(x => x.IsSelected)
                .Select(x => new DbInfo { Name = x.Name, IsSystem = x.IsSystem }).ToArray();
            Info.ScriptsInfo = ScriptsInfo.ToInfo();
            AppModel.Instance.AppController.ChannelHandler.RunF(service => service.SaveBackupJobInfo(_job.RequireJobId(), Info));
        }
    }
}
