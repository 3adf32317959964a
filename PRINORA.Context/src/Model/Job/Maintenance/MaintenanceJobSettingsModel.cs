using Net.Tortevik.PRINORA.Context.Model.Common;
using Net.Tortevik.PRINORA.Context.Model.Job.Commands.Ext;
using Net.Tortevik.PRINORA.Context.Model.Job.JobInfo.Scripts;
using Net.Tortevik.PRINORA.Context.Model.Job.Schedule;
using Net.Tortevik.PRINORA.Context.Model.JobCredentials;
using PRINORA.Channel.Contract.DataContract.Maintenance;
using PRINORA.Channel.Contract.Tools;

namespace Net.Tortevik.PRINORA.Context.Model.Job.Maintenance
{
    /// <summary>A maintenance job: scripts run on a server on a schedule.</summary>
    public class MaintenanceJobSettingsModel : BaseJobSettingsModel, IWithScheduleInfo, IWithJobCredentials
    {
        private ScheduleInfoModel _scheduleInfo;

        public MaintenanceJobSettingsModel(JobItemsModel jobItems, MaintenanceJobSettingsInfo info)
            : base(jobItems, info.JobId, info.JobName, Job.JobType.Maintenance)
        {
            JobInfo = new MaintenanceJobInfoModel(this, info.MaintenanceJobInfo ?? new MaintenanceJobInfo());
            _scheduleInfo = new ScheduleInfoModel(this, info.ScheduleInfo);
            SystemCredentials = new SystemCredentialsModel(null);
        }

        public new MaintenanceJobInfoModel JobInfo { get; }

        public SystemCredentialsModel SystemCredentials { get; }

        public ScheduleInfoModel ScheduleInfo
        {
            get => _scheduleInfo;
            set => SetProperty(ref _scheduleInfo, value);
        }

        protected override BaseJobInfoModel GetJobInfo() => JobInfo;
    }

    /// <summary>What a maintenance job runs: its scripts, and its e-mails.</summary>
    public class MaintenanceJobInfoModel : BaseJobInfoModel
    {
        private readonly MaintenanceJobSettingsModel _job;

        public MaintenanceJobInfoModel(MaintenanceJobSettingsModel job, MaintenanceJobInfo info) : base(info)
        {
            _job = job;
            Info = info;
            ScriptsInfo = new ScriptsInfoModel(null, info.ScriptsInfo);
            MaintenanceJobInfoSaveCommand = CommandFactory.Create(_ =>
            {
                Info.EmailInfo = EmailInfo.ToInfo();
                Info.ScriptsInfo = ScriptsInfo.ToInfo();
                AppModel.Instance.AppController.ChannelHandler.RunF(service => service.SaveMaintenanceJobInfo(_job.JobId, Info));
            });
        }

        public MaintenanceJobInfo Info { get; }

        public ScriptsInfoModel ScriptsInfo { get; }

        public AbstractCommand MaintenanceJobInfoSaveCommand { get; }
    }
}
