using System.Collections.ObjectModel;
using System.Linq;
using Net.Tortevik.PRINORA.Context.Model.Common;
using Net.Tortevik.PRINORA.Context.Model.Destination;
using Net.Tortevik.PRINORA.Context.Model.Job.Restore.RestoreItems;
using Net.Tortevik.PRINORA.Context.Model.Job.Restore.RestoreSingle;
using Net.Tortevik.PRINORA.Context.Model.Job.Schedule;
using PRINORA.Channel.Contract.DataContract.Restore;
using PRINORA.Channel.Contract.DataContract.Restore.RestoreOption;
using PRINORA.Channel.Contract.Tools;
using Dto = PRINORA.Channel.Contract.DataContract.Restore;

namespace Net.Tortevik.PRINORA.Context.Model.Job.Restore
{
    /// <summary>How a restore job finds what it restores: the backups found on a destination, or one backup file.</summary>
    public enum RestoreOperationType
    {
        MsSqlSearchTheBackup,
        Single
    }

    /// <summary>An object restored under another name when asked.</summary>
    public interface IObjectRestoreWithRenaming
    {
        bool IsUseRenaming { get; set; }

        string RenameTo { get; set; }
    }

    /// <summary>A restore job: backups found on a destination (or one backup file) restored on a schedule.</summary>
    public class RestoreJobSettingModel : BaseJobSettingsModel, IWithScheduleInfo
    {
        private ScheduleInfoModel _scheduleInfo;
        private ValueModel<RestoreOperationType> _restoreOperationType;
        private JobDestinationItemModel _jobDestinationItemModel;

        public RestoreJobSettingModel(JobItemsModel jobItems, RestoreJobSettingsInfo info)
            : base(jobItems, info.JobId, info.JobName, Job.JobType.Restore)
        {
            var restore = info.RestoreJobInfo ?? new RestoreJobInfo();
            _restoreOperationType = restore.RestoreOpperationType == Dto.RestoreOperationType.ByFile ? Restore.RestoreOperationType.Single : Restore.RestoreOperationType.MsSqlSearchTheBackup;
            var link = info.JobLinkDestinationShortInfo;
            _jobDestinationItemModel = link?.Destination == null
                ? new JobDestinationItemModel(0, Destination.DestinationType.Unknown, null, null, null, false)
                : new JobDestinationItemModel(link.Ord, link.Destination.DestinationType.ToApplication(), link.Destination.Id, link.Destination.Name, link.JobDestination?.Path, false);
            JobInfo = new RestoreJobInfoModel(this, restore);
            _scheduleInfo = new ScheduleInfoModel(this, info.ScheduleInfo);
            SelectDestinationTypeCommand = CommandFactory.Create(_ => { });
        }

        public new RestoreJobInfoModel JobInfo { get; }

        public ScheduleInfoModel ScheduleInfo
        {
            get => _scheduleInfo;
            set => SetProperty(ref _scheduleInfo, value);
        }

        public ValueModel<RestoreOperationType> RestoreOperationType
        {
            get => _restoreOperationType;
            set => SetProperty(ref _restoreOperationType, value);
        }

        /// <summary>The destination the backups are searched on.</summary>
        public JobDestinationItemModel JobDestinationItemModel
        {
            get => _jobDestinationItemModel;
            set => SetProperty(ref _jobDestinationItemModel, value);
        }

        /// <summary>A kind of destination was chosen (the parameter); the view opens its settings after it.</summary>
        public AbstractCommand SelectDestinationTypeCommand { get; }

        protected override BaseJobInfoModel GetJobInfo() => JobInfo;
    }

    /// <summary>What a restore job restores, as the service keeps it.</summary>
    public class RestoreJobInfoModel : BaseJobInfoModel
    {
        private readonly RestoreJobSettingModel _job;

        public RestoreJobInfoModel(RestoreJobSettingModel job, RestoreJobInfo info) : base(info)
        {
            _job = job;
            Info = info;
            RestoreSingleInfo = new RestoreSingleDataModel(info.RestoreJobSingleInfo ?? new RestoreJobSingleInfo());
            RestoreSource = new RestoreSourceModel(this);
            RestoreItems = new ObservableCollection<RestoreObjectItemBaseModel>((info.RestoreItemInfos ?? new RestoreItemInfo[0])
                .Select(x => new RestoreObjectItemDbModel(this, RestoreObjectStatus.Default)
                {
                    ObjectName = x.RestoreObjectName,
                    IsUseRenaming = x.IsUseRenaming,
                    RenameTo = x.RenameTo,
                    RestoreObjectPoint = x.TimeStamp == null ? null : new RestoreObjectPointDataModel(x.TimeStamp.Value, false)
                }));
            RestoreJobOptions = new RestoreJobOptionsModel(this, info.RestoreOptions ?? new RestoreJobOptions());
            RetoreJobInfoSaveCommand = CommandFactory.Create(_ => Save());
        }

        public RestoreJobInfo Info { get; }

        public RestoreJobSettingModel JobSettings => _job;

        public RestoreSingleDataModel RestoreSingleInfo { get; }

        public RestoreSourceModel RestoreSource { get; }

        public ObservableCollection<RestoreObjectItemBaseModel> RestoreItems { get; }

        public RestoreJobOptionsModel RestoreJobOptions { get; }

        public AbstractCommand RetoreJobInfoSaveCommand { get; }

        private void Save()
        {
            Info.EmailInfo = EmailInfo.ToInfo();
            Info.RestoreOpperationType = _job.RestoreOperationType.Value == Restore.RestoreOperationType.Single ? Dto.RestoreOperationType.ByFile : Dto.RestoreOperationType.ByDestination;
            Info.RestoreJobSingleInfo = RestoreSingleInfo.ToInfo();
            Info.RestoreItemInfos = RestoreItems.Select(x => new RestoreItemInfo
            {
                RestoreObjectName = x.ObjectName,
                IsUseRenaming = x.IsUseRenaming,
                RenameTo = x.RenameTo,
                TimeStamp = x.RestoreObjectPoint?.IsLast == true ? null : x.RestoreObjectPoint?.TimeStamp
            }).ToArray();
            AppModel.Instance.AppController.ChannelHandler.RunF(service => service.SaveRestoreJobInfo(_job.JobId, Info));
        }
    }

    /// <summary>The backups found on the restore job's destination, by object; SearchBackupCommand asks the service to look again.</summary>
    public class RestoreSourceModel : ModelBase
    {
        private readonly RestoreJobInfoModel _jobInfo;
        private string _errorMessage;

        public RestoreSourceModel(RestoreJobInfoModel jobInfo)
        {
            _jobInfo = jobInfo;
            SearchBackupCommand = CommandFactory.Create(_ => Search());
        }

        public ObservableCollection<RestoreObjectSourceModel> RestoreObjects { get; } = new ObservableCollection<RestoreObjectSourceModel>();

        /// <summary>Why the last search failed; none when it went well.</summary>
        public string ErrorMessage
        {
            get => _errorMessage;
            private set => SetProperty(ref _errorMessage, value);
        }

        public AbstractCommand SearchBackupCommand { get; }

        private void Search()
        {
            try
            {
                var jobId = _jobInfo.JobSettings.RequireJobId();
                var found = AppModel.Instance.AppController.ChannelHandler.RunF(service => service.SearchOnDestination(jobId, null));
                RestoreObjects.Clear();
                foreach (var item in found?.Items ?? new RestoreItemSourceInfo[0])
                {
                    RestoreObjects.Add(new RestoreObjectSourceModel(_jobInfo, item));
                }

                ErrorMessage = null;
            }
            catch (System.Exception e)
            {
                ErrorMessage = e.Message;
                throw;
            }
        }
    }

    /// <summary>The options of a restore job: where the files of a scheduled restore are kept.</summary>
    public class RestoreJobOptionsModel : ModelBase
    {
        public RestoreJobOptionsModel(RestoreJobInfoModel jobInfo, RestoreJobOptions info)
        {
            Info = info;
            ScheduleRestoreOptions = new ScheduleRestoreOptionsModel(jobInfo);
        }

        public RestoreJobOptions Info { get; }

        public ScheduleRestoreOptionsModel ScheduleRestoreOptions { get; }
    }

    public class ScheduleRestoreOptionsModel : ModelBase
    {
        private string _keepFilesFolder;

        public ScheduleRestoreOptionsModel(RestoreJobInfoModel jobInfo)
        {
            RefreshKeepFilesFolderPathCommand = CommandFactory.Create(_ =>
            {
                var jobId = jobInfo.JobSettings.RequireJobId();
                KeepFilesFolder = AppModel.Instance.AppController.ChannelHandler.RunF(service => service.GetKeepedFilesFolder(jobId));
            });
        }

        /// <summary>The folder the service keeps the restored job's files in.</summary>
        public string KeepFilesFolder
        {
            get => _keepFilesFolder;
            private set => SetProperty(ref _keepFilesFolder, value);
        }

        public AbstractCommand RefreshKeepFilesFolderPathCommand { get; }
    }
}
