/*
 * Data-contract byte enum of element status levels, from Ok at 0 to Error at 3.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract
{
    [DataContract]
    public enum ElementStatus : byte
    {
        [EnumMember]
        Ok = 0,

        [EnumMember]
        Message,

        [EnumMember]
        Warning,

        [EnumMember]
        Error,
    }
}
