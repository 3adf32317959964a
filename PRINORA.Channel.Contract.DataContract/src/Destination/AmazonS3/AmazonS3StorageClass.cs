/*
 * Data-contract enum of S3 storage classes whose serialized names are S3 constants such as
 * STANDARD_IA; Unknown keeps its member name.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Destination.AmazonS3
{
    [DataContract]
    public enum AmazonS3StorageClass
    {
        [EnumMember]
        Unknown = 0,

        [EnumMember(Value =  "STANDARD")]
        Standard = 1,

        [EnumMember(Value = "STANDARD_IA")]
        StandardInfrequentAccess = 2,

        [EnumMember(Value = "REDUCED_REDUNDANCY")]
        ReducedRedundancy = 3
    }
}
