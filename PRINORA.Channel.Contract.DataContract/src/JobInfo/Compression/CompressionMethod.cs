/*
 * Byte data-contract choice of compression method: MZip 0, MZip7 1, M7Zip 2, with MZip as the
 * default.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.JobInfo.Compression
{
    [DataContract]
    public enum CompressionMethod : byte
    {
        [EnumMember]
        MZip,

        [EnumMember]
        MZip7,

        [EnumMember]
        M7Zip
    }
}
