/*
 * Serializable short views of a job's destinations. JobLinkDestinationShortInfo pairs a
 * DestinationShortInfo with the job-side JobDestinationShortInfo, which holds a path and an
 * IsEmergency flag, and a byte Ord.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract
{
    [DataContract]
    public class JobDestinationShortInfo
    {
        [DataMember]
        public string Path { get; set; }

        [DataMember]
        public bool IsEmergency { get; set; }
    }

    [DataContract]
    public class JobLinkDestinationShortInfo
    {
        [DataMember]
        public DestinationShortInfo Destination { get; set; }

        [DataMember]
        public JobDestinationShortInfo JobDestination { get; set; }

        [DataMember]
        public byte Ord { get; set; }
    }
}
