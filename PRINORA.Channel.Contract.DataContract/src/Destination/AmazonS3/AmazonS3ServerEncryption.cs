/*
 * Server-side encryption choices for Amazon S3; None has no EnumMember value, unlike AES256 and
 * AWSKMS.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Destination.AmazonS3
{
    public enum AmazonS3ServerEncryption : byte
    {
        None = 0,

        [EnumMember(Value = "AES256")]
        AES256 = 1,

        [EnumMember(Value = "AWSKMS")]
        AWSKMS = 2
    }
}
