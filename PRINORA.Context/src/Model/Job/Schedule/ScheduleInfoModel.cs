using System;
using System.Collections.ObjectModel;
using Net.Tortevik.PRINORA.Context.Model.Common;
using PRINORA.Channel.Contract.DataContract.ScheduleInfo;
using PRINORA.Channel.Contract.Tools;
using Tortevik.SqlServerMeta;

namespace Net.Tortevik.PRINORA.Context.Model.Job.Schedule
{
    /// <summary>
    /// When a job runs: enabled or not, from when, and which backups (full, differential, log) every how many
    /// minutes.
    /// </summary>
    public class ScheduleInfoModel : ModelBase
    {
        private readonly BaseJobSettingsModel _job;
        private readonly ScheduleInfo _info;
        private bool _isEnabled;
        private DateTime _startAt;

        public ScheduleInfoModel(BaseJobSettingsModel job, ScheduleInfo info)
        {
            _job = job;
            _info = info ?? new ScheduleInfo { StartAt = DateTime.Now.Date.AddDays(1) };
            _isEnabled = _info.Enabled;
            _startAt = _info.StartAt;
            BackupInfos = new ScheduleBackupInfosModel(
                new ScheduleBackupInfoModel(BackupType.Full, _info.FullBackup ??= new BackupInfo { ScheduleType = ScheduleType.Occurs, Interval = 24 * 60 }),
                new ScheduleBackupInfoModel(BackupType.Diff, _info.DiffBackup ??= new BackupInfo { ScheduleType = ScheduleType.Occurs, Interval = 12 * 60 }),
                new ScheduleBackupInfoModel(BackupType.TranLog, _info.LogTranBackup ??= new BackupInfo { ScheduleType = ScheduleType.Occurs, Interval = 60 }));
            SaveScheduleCommand = CommandFactory.Create(_ => Save());
            RescheduleCommand = CommandFactory.Create(_ => AppModel.Instance.AppController.ChannelHandler.RunF(service => service.RescheduleJob(_job.RequireJobId())));
        }

        public bool IsEnabled
        {
            get => _isEnabled;
            set => SetProperty(ref _isEnabled, value);
        }

        public DateTime StartAt
        {
            get => _startAt;
            set => SetProperty(ref _startAt, value);
        }

        public ScheduleBackupInfosModel BackupInfos { get; }

        public AbstractCommand SaveScheduleCommand { get; }

        public AbstractCommand RescheduleCommand { get; }

        private void Save()
        {
            _info.Enabled = IsEnabled;
            _info.StartAt = StartAt;
            foreach (var backup in BackupInfos.BackupInfos)
            {
                backup.WriteTo();
            }

            AppModel.Instance.AppController.ChannelHandler.RunF(service => service.SaveScheduleInfo(_job.RequireJobId(), _info));
        }
    }

    public class ScheduleBackupInfosModel : ModelBase
    {
        public ScheduleBackupInfosModel(params ScheduleBackupInfoModel[] backupInfos)
        {
            BackupInfos = new ObservableCollection<ScheduleBackupInfoModel>(backupInfos);
        }

        public ObservableCollection<ScheduleBackupInfoModel> BackupInfos { get; }
    }

    /// <summary>One kind of backup (026's backup types, as the server's features list them) in the schedule: on or off, every Interval minutes.</summary>
    public class ScheduleBackupInfoModel : ModelBase
    {
        private readonly BackupInfo _info;
        private bool _isEnabled;
        private int _interval;

        public ScheduleBackupInfoModel(BackupType backupType, BackupInfo info)
        {
            _info = info;
            BackupType = new ValueModel<BackupType>(backupType);
            _isEnabled = info.Enabled;
            _interval = info.Interval;
        }

        public ValueModel<BackupType> BackupType { get; }

        public bool IsEnabled
        {
            get => _isEnabled;
            set => SetProperty(ref _isEnabled, value);
        }

        public int Interval
        {
            get => _interval;
            set => SetProperty(ref _interval, value);
        }

        public DateTime? NextStart => _info.NextStart;

        internal void WriteTo()
        {
            _info.Enabled = IsEnabled;
            _info.Interval = Interval;
        }
    }
}
