/*
 * Compact serializable view of a destination: id, name, type and tag, plus an ElementInfo holding
 * a status and message for it.
 */
using System.Runtime.Serialization;
using PRINORA.Channel.Contract.DataContract.Enum;

namespace PRINORA.Channel.Contract.DataContract
{
    [DataContract]
    public class DestinationShortInfo
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public DestinationType DestinationType { get; set; }

        [DataMember]
        public ElementInfo ElementInfo { get; set; }

        [DataMember]
        public string Tag { get; set; }
    }
}
