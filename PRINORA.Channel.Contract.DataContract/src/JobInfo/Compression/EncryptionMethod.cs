/*
 * Byte data-contract choice of encryption method; None is 0, so an unset value means no
 * encryption.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.JobInfo.Compression
{
    [DataContract]
    public enum EncryptionMethod : byte
    {
        [EnumMember]
        None,

        [EnumMember]
        Compatible,

        [EnumMember]
        WinZipAes
    }
}
