/*
 * Compact schedule entry for one backup type, with a TimeSpan interval, the next start time and an
 * enabled flag.
 */
using System;
using System.Runtime.Serialization;
using PRINORA.Channel.Contract.DataContract.Enum;

namespace PRINORA.Channel.Contract.DataContract
{
    [DataContract]
    public class ScheduleSettingInfo
    {
        [DataMember]
        public BackupType BackupType { get; set; }

        [DataMember]
        public TimeSpan Interval { get; set; }

        [DataMember]
        public DateTime NextStartAt { get; set; }

        [DataMember]
        public bool IsEnabled { get; set; }
    }
}
