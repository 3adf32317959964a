/*
 * Data-contract byte enum of two advanced log levels, Debug as 0 and Trace as 1.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.AdvancedLog
{
    [DataContract]
    public enum AdvancedLogLevel : byte
    {
        [EnumMember]
        Debug = 0,

        [EnumMember]
        Trace
    }
}
