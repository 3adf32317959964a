using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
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
    public class ScheduleInfoModel : ModelBase, ICloneable
    {
        private readonly BaseJobSettingsModel _job;
        private readonly ScheduleInfo _info;
        private bool _isEnabled;
        private DateTime _startAt;
        private DataStatus _backupPlanStatus;
        private IReadOnlyList<Tuple<DateTime, BackupType>> _schedulePlan = new Tuple<DateTime, BackupType>[0];

        public ScheduleInfoModel(BaseJobSettingsModel job, ScheduleInfo info)
        {
            _job = job;
            _info = info ?? new ScheduleInfo { StartAt = DateTime.Now.Date.AddDays(1) };
            _isEnabled = _info.Enabled;
            _startAt = _info.StartAt;
            BackupInfos = new ScheduleBackupInfosModel(
                new ScheduleBackupInfoModel(this, BackupType.Full, _info.FullBackup ??= new BackupInfo { ScheduleType = ScheduleType.Occurs, Interval = 24 * 60 }),
                new ScheduleBackupInfoModel(this, BackupType.Diff, _info.DiffBackup ??= new BackupInfo { ScheduleType = ScheduleType.Occurs, Interval = 12 * 60 }),
                new ScheduleBackupInfoModel(this, BackupType.TranLog, _info.LogTranBackup ??= new BackupInfo { ScheduleType = ScheduleType.Occurs, Interval = 60 }));
            SaveScheduleCommand = CommandFactory.Create(_ => Save());
            RescheduleCommand = CommandFactory.Create(_ => AppModel.Instance.AppController.ChannelHandler.RunF(service => service.RescheduleJob(_job.RequireJobId())));
            CalcSchedulePlan = CommandFactory.Create(_ => CalculatePlan());
            _backupPlanStatus = DataStatus.Data;
        }

        /// <summary>The job this schedule belongs to.</summary>
        public BaseJobSettingsModel JobSettingsModel => _job;

        /// <summary>Data once the plan below reflects the schedule.</summary>
        public DataStatus BackupPlanStatus
        {
            get => _backupPlanStatus;
            private set => SetProperty(ref _backupPlanStatus, value);
        }

        /// <summary>The runs of the next day from the start: when, and which backup (the first kind due wins).</summary>
        public IReadOnlyList<Tuple<DateTime, BackupType>> SchedulePlan
        {
            get => _schedulePlan;
            private set => SetProperty(ref _schedulePlan, value);
        }

        /// <summary>Works out SchedulePlan from the start and the enabled backups.</summary>
        public AbstractCommand CalcSchedulePlan { get; }

        /// <summary>A copy for the schedule window to edit; cancelling it leaves this one as it was.</summary>
        public object Clone()
        {
            _info.Enabled = IsEnabled;
            _info.StartAt = StartAt;
            var copy = new ScheduleInfo
            {
                Enabled = _info.Enabled,
                StartAt = _info.StartAt,
                BusinessDays = _info.BusinessDays,
                DaysOfMonth = _info.DaysOfMonth,
                DailyBusinessTimeStart = _info.DailyBusinessTimeStart,
                DailyBusinessTimeEnd = _info.DailyBusinessTimeEnd,
                AllowedDailyBusinessTime = _info.AllowedDailyBusinessTime,
                RunMissedBackup = _info.RunMissedBackup
            };
            var clone = new ScheduleInfoModel(_job, copy);
            for (var i = 0; i < BackupInfos.BackupInfos.Count && i < clone.BackupInfos.BackupInfos.Count; i++)
            {
                clone.BackupInfos.BackupInfos[i].IsEnabled = BackupInfos.BackupInfos[i].IsEnabled;
                clone.BackupInfos.BackupInfos[i].Interval = BackupInfos.BackupInfos[i].Interval;
            }

            return clone;
        }

        private void CalculatePlan()
        {
            var end = StartAt.AddDays(1);
            var plan = new List<Tuple<DateTime, BackupType>>();
            foreach (var backup in BackupInfos.BackupInfos.Where(x => x.IsEnabled && x.Interval > 0))
            {
                for (var at = StartAt; at < end; at = at.AddMinutes(backup.Interval))
                {
                    if (plan.All(x => x.Item1 != at))
                    {
                        plan.Add(Tuple.Create(at, backup.BackupType.Value));
                    }
                }
            }

            SchedulePlan = plan.OrderBy(x => x.Item1).ToList();
            BackupPlanStatus = DataStatus.Data;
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
                backup.WriteTo(_info);
            }

            AppModel.Instance.AppController.ChannelHandler.RunF(service => service.SaveScheduleInfo(_job.RequireJobId(), _info));
        }
    }

    public class ScheduleBackupInfosModel : ModelBase
    {
        private ObservableCollection<ScheduleBackupInfoModel> _backupInfos;

        public ScheduleBackupInfosModel(params ScheduleBackupInfoModel[] backupInfos)
        {
            _backupInfos = new ObservableCollection<ScheduleBackupInfoModel>(backupInfos);
        }

        /// <summary>Full, differential and log backups, in that order; a typical plan puts its own in place.</summary>
        public ObservableCollection<ScheduleBackupInfoModel> BackupInfos
        {
            get => _backupInfos;
            set => SetProperty(ref _backupInfos, value);
        }
    }

    /// <summary>One kind of backup (026's backup types, as the server's features list them) in the schedule: on or off, every Interval minutes.</summary>
    public class ScheduleBackupInfoModel : ModelBase
    {
        private readonly BackupInfo _info;
        private bool _isEnabled;
        private int _interval;

        public ScheduleBackupInfoModel(ScheduleInfoModel scheduleInfoModel, BackupType backupType, BackupInfo info)
        {
            ScheduleInfoModel = scheduleInfoModel;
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

        public ScheduleInfoModel ScheduleInfoModel { get; }

        /// <summary>Minutes between two backups of this kind.</summary>
        public int Interval
        {
            get => _interval;
            set
            {
                SetProperty(ref _interval, value);
                OnPropertyChanged(nameof(Hours));
                OnPropertyChanged(nameof(Minutes));
            }
        }

        /// <summary>The whole hours of the interval.</summary>
        public int Hours
        {
            get => Interval / 60;
            set => Interval = value * 60 + Minutes;
        }

        /// <summary>The minutes of the interval past its whole hours.</summary>
        public int Minutes
        {
            get => Interval % 60;
            set => Interval = Hours * 60 + value;
        }

        public DateTime? NextStart => _info.NextStart;

        /// <summary>Puts this backup's settings in its place of the schedule (a typical plan's backups come from another model).</summary>
        internal void WriteTo(ScheduleInfo schedule)
        {
            var info = BackupType.Value == global::Tortevik.SqlServerMeta.BackupType.Full ? schedule.FullBackup ??= new BackupInfo()
                : BackupType.Value == global::Tortevik.SqlServerMeta.BackupType.Diff ? schedule.DiffBackup ??= new BackupInfo()
                : schedule.LogTranBackup ??= new BackupInfo();
            info.Enabled = IsEnabled;
            info.Interval = Interval;
            info.ScheduleType = _info.ScheduleType == ScheduleType.NotDeained ? ScheduleType.Occurs : _info.ScheduleType;
        }
    }
}
