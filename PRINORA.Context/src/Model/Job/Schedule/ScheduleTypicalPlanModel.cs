using System.Collections.Generic;
using System.Collections.ObjectModel;
using Net.Tortevik.PRINORA.Context.Model.Common;
using PRINORA.Channel.Contract.DataContract.ScheduleInfo;
using Tortevik.SqlServerMeta;

namespace Net.Tortevik.PRINORA.Context.Model.Job.Schedule
{
    /// <summary>
    /// Typical backup plans to start a schedule from: a full backup a day; with a differential every 6 hours;
    /// with a log backup every hour too. The kinds the job's server can't make are left off.
    /// </summary>
    public class ScheduleTypicalPlanModel : ModelBase
    {
        public ScheduleTypicalPlanModel(ScheduleInfoModel scheduleInfo)
        {
            Plans = new ObservableCollection<ScheduleBackupPlanModel>
            {
                new ScheduleBackupPlanModel("Full backup every day", scheduleInfo, (BackupType.Full, 24 * 60)),
                new ScheduleBackupPlanModel("Full backup every day, differential every 6 hours", scheduleInfo, (BackupType.Full, 24 * 60), (BackupType.Diff, 6 * 60)),
                new ScheduleBackupPlanModel("Full backup every day, differential every 6 hours, log every hour", scheduleInfo, (BackupType.Full, 24 * 60), (BackupType.Diff, 6 * 60), (BackupType.TranLog, 60))
            };
        }

        public ObservableCollection<ScheduleBackupPlanModel> Plans { get; }
    }

    /// <summary>One typical plan: the backups it switches on and their intervals (minutes).</summary>
    public class ScheduleBackupPlanModel : ModelBase
    {
        public ScheduleBackupPlanModel(string name, ScheduleInfoModel scheduleInfo, params (BackupType Type, int Interval)[] enabled)
        {
            Name = name;
            var backups = new List<ScheduleBackupInfoModel>();
            foreach (var type in new[] { BackupType.Full, BackupType.Diff, BackupType.TranLog })
            {
                var on = System.Array.FindIndex(enabled, x => x.Type == type);
                var current = scheduleInfo.BackupInfos.BackupInfos[backups.Count];
                var interval = on >= 0 ? enabled[on].Interval : current.Interval;
                backups.Add(new ScheduleBackupInfoModel(scheduleInfo, type, new BackupInfo { ScheduleType = ScheduleType.Occurs, Interval = interval, Enabled = on >= 0 }));
            }

            BackupInfos = new ObservableCollection<ScheduleBackupInfoModel>(backups);
        }

        public string Name { get; }

        public ObservableCollection<ScheduleBackupInfoModel> BackupInfos { get; }
    }
}
