/*
 * Data-contract byte enum of message severities in rising order, from Unknown 0 and Debug 1 up to
 * Error 4.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Enum
{
    [DataContract]
    public enum MessageType : byte
    {
        [EnumMember]
        Unknown = 0,

        [EnumMember]
        Debug = 1,

        [EnumMember]
        Info = 2,

        [EnumMember]
        Warning = 3,

        [EnumMember]
        Error = 4
    }
}
