/*
 * Schedule entry for one backup kind: enabled flag, schedule type, integer interval and a nullable
 * next start time.
 */
using System;
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.ScheduleInfo
{
    [DataContract]
    public class BackupInfo
    {
        [DataMember]
        public bool Enabled { get; set; }

        [DataMember]
        public ScheduleType ScheduleType { get; set; }

        [DataMember]
        public int Interval { get; set; }

        [DataMember]
        public DateTime? NextStart { get; set; }
    }
}
