/*
 * Serializable minimal job identity: the job's name and its JobType, with no id or settings.
 */
using System.Runtime.Serialization;
using PRINORA.Channel.Contract.DataContract.Enum;

namespace PRINORA.Channel.Contract.DataContract
{
    [DataContract]
    public class JobMetaInfo
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public JobType JobType { get; set; }
    }
}
