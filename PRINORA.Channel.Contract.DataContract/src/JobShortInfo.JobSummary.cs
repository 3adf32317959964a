/*
 * Short summary of one job for lists, serialized by data contract; NextStartTime is nullable, so a
 * job with no planned run can carry null.
 */
using System;
using System.Runtime.Serialization;
using PRINORA.Channel.Contract.DataContract.Enum;

namespace PRINORA.Channel.Contract.DataContract
{
    [DataContract]
    public class JobShortInfo
    {
        [DataMember]
        public int JobId { get; set; }

        [DataMember]
        public JobType JobType { get; set; }

        [DataMember]
        public string JobName { get; set; }

        [DataMember]
        public JobStatus JobStatus { get; set; }

        [DataMember]
        public DateTime? NextStartTime { get; set; }
    }
}
