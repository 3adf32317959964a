/*
 * Full schedule of a job: a master switch and start time, one entry each for full, differential
 * and log backups, the weekdays and days of month, a daily business-time window and a flag for
 * running missed backups.
 */
using System;
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.ScheduleInfo
{
    [DataContract]
    public class ScheduleInfo
    {
        [DataMember]
        public bool Enabled { get; set; }

        [DataMember]
        public DateTime StartAt { get; set; }

        [DataMember]
        public BackupInfo FullBackup { get; set; }

        [DataMember]
        public BackupInfo DiffBackup { get; set; }

        [DataMember]
        public BackupInfo LogTranBackup { get; set; }

        [DataMember]
        public BusinessDays BusinessDays { get; set; }

        [DataMember]
        public DaysOfMonthInfo DaysOfMonth { get; set; }

        [DataMember]
        public DateTime DailyBusinessTimeStart { get; set; }

        [DataMember]
        public DateTime DailyBusinessTimeEnd { get; set; }

        /// <summary>
        /// Flag paired with the DailyBusinessTimeStart and DailyBusinessTimeEnd window above.
        /// </summary>
        [DataMember]
        public bool AllowedDailyBusinessTime { get; set; }

        [DataMember]
        public bool RunMissedBackup { get; set; }
    }
}
