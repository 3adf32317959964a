/*
 * Next planned run of a job, pairing its time with the backup type that will run then.
 */
using System;
using System.Runtime.Serialization;
using PRINORA.Channel.Contract.DataContract.Enum;

namespace PRINORA.Channel.Contract.DataContract.ScheduleInfo
{
    [DataContract]
    public class NextExecutionPoint
    {
        [DataMember]
        public DateTime NextExecution { get; set; }

        [DataMember]
        public BackupType BackupType { get; set; }
    }
}
