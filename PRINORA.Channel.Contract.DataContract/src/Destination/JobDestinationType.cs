/*
 * Data-contract byte enum separating General destinations (0) from Emergency ones (1).
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Destination
{
    [DataContract]
    public enum JobDestinationType : byte
    {
        [EnumMember]
        General = 0,

        [EnumMember]
        Emergency
    }
}
