using Net.Tortevik.PRINORA.Context.Model.Common;
using Net.Tortevik.PRINORA.Context.Model.Job.Schedule;
using PRINORA.Channel.Contract.DataContract.Restore;
using PRINORA.Channel.Contract.Tools;

namespace Net.Tortevik.PRINORA.Context.Model.Job.Restore
{
    /// <summary>A restore job: backups found on a destination restored on a schedule.</summary>
    public class RestoreJobSettingModel : BaseJobSettingsModel, IWithScheduleInfo
    {
        private ScheduleInfoModel _scheduleInfo;

        public RestoreJobSettingModel(JobItemsModel jobItems, RestoreJobSettingsInfo info)
            : base(jobItems, info.JobId, info.JobName, Job.JobType.Restore)
        {
            JobInfo = new RestoreJobInfoModel(this, info.RestoreJobInfo ?? new RestoreJobInfo());
            _scheduleInfo = new ScheduleInfoModel(this, info.ScheduleInfo);
        }

        public new RestoreJobInfoModel JobInfo { get; }

        public ScheduleInfoModel ScheduleInfo
        {
            get => _scheduleInfo;
            set => SetProperty(ref _scheduleInfo, value);
        }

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
            RetoreJobInfoSaveCommand = CommandFactory.Create(_ =>
            {
                Info.EmailInfo = EmailInfo.ToInfo();
                AppModel.Instance.AppController.ChannelHandler.RunF(service => service.SaveRestoreJobInfo(_job.JobId, Info));
            });
        }

        public RestoreJobInfo Info { get; }

        public AbstractCommand RetoreJobInfoSaveCommand { get; }
    }
}
