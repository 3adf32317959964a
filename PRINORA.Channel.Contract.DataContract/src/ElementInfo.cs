/*
 * Serializable status-and-message pair; DestinationShortInfo uses it to report an ElementStatus.
 */
using System.Runtime.Serialization;
using PRINORA.Channel.Contract.DataContract.Enum;

namespace PRINORA.Channel.Contract.DataContract
{
    [DataContract]
    public class ElementInfo
    {
        [DataMember]
        public ElementStatus Status { get; set; }

        [DataMember]
        public string Message { get; set; }
    }
}
