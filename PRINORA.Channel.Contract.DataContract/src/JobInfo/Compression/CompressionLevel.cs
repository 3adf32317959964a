/*
 * Byte data-contract compression levels, ordered from None at 0 up to Higest at 3; members
 * serialize by name as spelled.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.JobInfo.Compression
{
    [DataContract]
    public enum CompressionLevel : byte
    {
        [EnumMember]
        None,

        [EnumMember]
        Lowest,

        [EnumMember]
        Normal,

        [EnumMember]
        Higest
    }
}
