/*
 * Data-contract byte enum of job states with explicit values: Unknown 0, Running 1, Success 2,
 * Failed 3.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Enum
{
    [DataContract]
    public enum JobStatus : byte
    {
        [EnumMember]
        Unknown = 0,

        [EnumMember]
        Running = 1,

        [EnumMember]
        Success = 2,

        [EnumMember]
        Failed = 3
    }
}
