using System;
using System.Collections.ObjectModel;
using System.Linq;
using Net.Tortevik.PRINORA.Context.Model.Common;
using Net.Tortevik.PRINORA.Context.Model.Destination;
using Net.Tortevik.PRINORA.Context.Model.Job.Commands.Ext;
using Net.Tortevik.PRINORA.Context.Model.Job.Schedule;
using PRINORA.Channel.Contract.DataContract;
using Net.Tortevik.PRINORA.Context.Model.Job.JobInfo.Dbms;
using Net.Tortevik.PRINORA.Context.Model.Job.JobInfo.BackupOption;
using Net.Tortevik.PRINORA.Context.Model.Job.JobInfo.Compression;
using Net.Tortevik.PRINORA.Context.Model.Job.JobInfo.Email;
using Net.Tortevik.PRINORA.Context.Model.Job.JobInfo.Folder;
using PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.Sql;
using PRINORA.Channel.Contract.DataContract.JobInfo.Compression;
using Net.Tortevik.PRINORA.Context.Model.Job.JobInfo.Scripts;
using Net.Tortevik.PRINORA.Context.Model.JobCredentials;
using PRINORA.Channel.Contract.DataContract.JobInfo;
using PRINORA.Channel.Contract.DataContract.JobInfo.DatabaseBackup;
using PRINORA.Channel.Contract.Tools;

namespace Net.Tortevik.PRINORA.Context.Model.Job
{
    /// <summary>A job whose backups can be encrypted with a password.</summary>
    public interface IWithEncryption
    {
        string Password { get; set; }
    }

    /// <summary>A job that works on a database server connection.</summary>
    public interface IWithJobCredentials
    {
        CredentialsShortItemModel JobCredentials { get; }

        SystemCredentialsModel SystemCredentials { get; }
    }

    /// <summary>A job with a schedule.</summary>
    public interface IWithScheduleInfo
    {
        ScheduleInfoModel ScheduleInfo { get; set; }
    }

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
            JobCredentials = new CredentialsShortItemModel(jobId == null ? null
                : AppModel.Instance.AppController.ChannelHandler.RunF(service => service.GetJobCredentials(jobId.Value)), () => JobId);
        }

        /// <summary>The job's database server connection; its Id is null until one is chosen.</summary>
        public CredentialsShortItemModel JobCredentials { get; }

        public JobItemsModel JobItems { get; }

        public int? JobId
        {
            get => _jobId;
            private set => SetProperty(ref _jobId, value);
        }

        public ValueModel<JobType> JobType { get; }

        /// <summary>Whether the job's editor can be used.</summary>
        public ValueModel<ViewStatus> ViewStatus { get; } = new ValueModel<ViewStatus>(Job.ViewStatus.Enabled);

        /// <summary>What the job backs up or does (the kind of job decides the model).</summary>
        public BaseJobInfoModel JobInfo => GetJobInfo();

        protected abstract BaseJobInfoModel GetJobInfo();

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

            if (info is global::PRINORA.Channel.Contract.DataContract.Restore.RestoreJobSettingsInfo restore)
            {
                return new Restore.RestoreJobSettingModel(jobItems, restore);
            }

            if (info is global::PRINORA.Channel.Contract.DataContract.Maintenance.MaintenanceJobSettingsInfo maintenance)
            {
                return new Maintenance.MaintenanceJobSettingsModel(jobItems, maintenance);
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
                case Job.JobType.Maintenance:
                    return new Maintenance.MaintenanceJobSettingsModel(jobItems, new global::PRINORA.Channel.Contract.DataContract.Maintenance.MaintenanceJobSettingsInfo { JobName = job.JobName, JobType = job.JobType.Value.ToServiceModel(), HasValue = true });
                default:
                    throw new NotSupportedException("The editor of " + job.JobType.Value + " jobs is not in this build.");
            }
        }

        /// <summary>The job's id, or the error to show when the job was never saved.</summary>
        internal int RequireJobId() => JobId ?? throw new InvalidOperationException("The job has not been saved yet.");
    }

    /// <summary>A database or folder backup job: what it backs up, its schedule and its destinations.</summary>
    public class BackupJobSettingsModel : BaseJobSettingsModel, IWithDestinations, IWithScheduleInfo, IWithJobCredentials
    {
        private ScheduleInfoModel _scheduleInfo;

        public BackupJobSettingsModel(JobItemsModel jobItems, JobSettingInfo info)
            : base(jobItems, info.JobId, info.JobName, info.JobType.ToApplicationModel() == Job.JobType.Unknown ? Job.JobType.DataBaseBackup : info.JobType.ToApplicationModel())
        {
            SystemCredentials = new SystemCredentialsModel(info.SystemCredentialsInfo);
            ViewStatus.Value = JobCredentials.IsModelValid ? Job.ViewStatus.Enabled : Job.ViewStatus.Disabled;
            JobCredentials.PropertyChanged += (sender, e) =>
                ViewStatus.Value = JobCredentials.IsModelValid ? Job.ViewStatus.Enabled : Job.ViewStatus.Disabled;
            JobInfo = new JobInfoModel(this, info.JobInfo ?? new BackupJobInfo());
            _scheduleInfo = new ScheduleInfoModel(this, info.ScheduleInfo);
            DestinationItems = new JobDestinationItemsModel(this, info.Destinations);
        }

        /// <summary>The Windows account the job runs under; the account window puts its edited copy in place.</summary>
        public SystemCredentialsModel SystemCredentials { get; set; }

        public new JobInfoModel JobInfo { get; }

        protected override BaseJobInfoModel GetJobInfo() => JobInfo;

        /// <summary>The schedule; the schedule window puts its edited copy in place.</summary>
        public ScheduleInfoModel ScheduleInfo
        {
            get => _scheduleInfo;
            set => SetProperty(ref _scheduleInfo, value);
        }

        public JobDestinationItemsModel DestinationItems { get; }
    }

    /// <summary>What every kind of job has in its settings: the e-mails it sends.</summary>
    public abstract class BaseJobInfoModel : ModelBase
    {
        protected BaseJobInfoModel(BaseJobInfo info)
        {
            EmailInfo = new EmailInfoModel(info.EmailInfo);
        }

        public EmailInfoModel EmailInfo { get; }
    }

    /// <summary>What a backup job backs up (its databases), as the service keeps it.</summary>
    public class JobInfoModel : BaseJobInfoModel, IWithDatabaseItems, IWithFoldersBackup, IWithEncryption
    {
        private readonly BaseJobSettingsModel _job;
        private DatabaseItemsModel _databaseItems;
        private FolderItemsModel _folderItems;
        private string _password;
        private BaseBackupOptionsModel _backupOptions;
        private CompressionInfoModel _compressionInfo;

        public JobInfoModel(BackupJobSettingsModel job, BackupJobInfo info) : base(info)
        {
            _job = job;
            Info = info;
            var data = info.DataBackupInfo ?? new DataBackupInfo();
            _databaseItems = new DatabaseItemsModel(() => job.JobCredentials?.Id, data.AllNonSystemDatabases,
                new ObservableCollection<DatabaseModel>((data.DataBases ?? new DbInfo[0]).Select(x => new DatabaseModel(x.Name, x.IsSystem, true, ElementStatus.Ok, x.Name))));
            ScriptsInfo = new ScriptsInfoModel(this, info.ScriptsInfo);
            _folderItems = new FolderItemsModel(this, info.FolderBackupInfo);
            _password = info.CompressionInfo?.Password;
            _compressionInfo = new CompressionInfoModel(info.CompressionInfo);
            _backupOptions = BaseBackupOptionsModel.Create(info.BackupOptionsInfo, job.JobCredentials.ServerType.Value);
            SaveJobInfoCommand = CommandFactory.Create(_ => Save());
        }

        public BackupJobInfo Info { get; }

        public BackupJobSettingsModel JobSettings => (BackupJobSettingsModel)_job;

        public ScriptsInfoModel ScriptsInfo { get; }

        /// <summary>The folders the job backs up; the folder settings window puts its edited copy in place.</summary>
        public FolderItemsModel FolderItems
        {
            get => _folderItems;
            set => SetProperty(ref _folderItems, value);
        }

        /// <summary>The options for the job's kind of server; an options window puts its edited copy in place.</summary>
        public BaseBackupOptionsModel BackupOptions
        {
            get => _backupOptions;
            set => SetProperty(ref _backupOptions, value);
        }

        /// <summary>How the backups are compressed and split; the compression window puts its edited copy in place.</summary>
        public CompressionInfoModel CompressionInfo
        {
            get => _compressionInfo;
            set => SetProperty(ref _compressionInfo, value);
        }

        /// <summary>SQL Server backups made as copy-only (outside the backup chain); a SQL Server option.</summary>
        public bool IsCopyOnly
        {
            get => (BackupOptions?.Info as LocalSqlBackupOptionsInfo)?.CopyOnly ?? false;
            set
            {
                if (BackupOptions?.Info is LocalSqlBackupOptionsInfo options && options.CopyOnly != value)
                {
                    options.CopyOnly = value;
                    OnPropertyChanged(nameof(IsCopyOnly));
                }
            }
        }

        /// <summary>The password the backups are encrypted with; none leaves them unencrypted.</summary>
        public string Password
        {
            get => _password;
            set => SetProperty(ref _password, value);
        }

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
            Info.EmailInfo = EmailInfo.ToInfo();
            Info.FolderBackupInfo = FolderItems.ToInfo();
            Info.BackupOptionsInfo = BackupOptions?.Info;
            Info.CompressionInfo = CompressionInfo.ToInfo();
            Info.CompressionInfo.Password = Password;
            Info.CompressionInfo.IsEncryptionEnabled = !string.IsNullOrEmpty(Password);
            AppModel.Instance.AppController.ChannelHandler.RunF(service => service.SaveBackupJobInfo(_job.RequireJobId(), Info));
        }
    }
}
