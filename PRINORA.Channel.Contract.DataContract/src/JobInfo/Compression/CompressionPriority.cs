/*
 * Byte data-contract priority levels; values follow declaration order, not rank, so Normal is 0,
 * Idle 1 and High 2.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.JobInfo.Compression
{
    [DataContract]
    public enum CompressionPriority : byte
    {
        [EnumMember]
        Normal,

        [EnumMember]
        Idle,

        [EnumMember]
        High,

        [EnumMember]
        BelowNormal,

        [EnumMember]
        AboveNormal
    }
}
