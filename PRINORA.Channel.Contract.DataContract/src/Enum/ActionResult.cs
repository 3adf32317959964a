/*
 * Data-contract byte enum of action outcomes; Unknown is 0, then Success, Cancelled and Failed as
 * 1 to 3.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Enum
{
    [DataContract]
    public enum ActionResult : byte
    {
        [EnumMember]
        Unknown = 0,

        [EnumMember]
        Success,

        [EnumMember]
        Cancelled,

        [EnumMember]
        Failed
    }
}
