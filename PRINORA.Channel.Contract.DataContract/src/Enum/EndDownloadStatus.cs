/*
 * Data-contract byte enum of how a download ended: Completed 0, Failed 1, Canceled 2.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Enum
{
    [DataContract]
    public enum EndDownloadStatus : byte
    {
        [EnumMember]
        Completed = 0,

        [EnumMember]
        Failed = 1,

        [EnumMember]
        Canceled = 2
    }
}
