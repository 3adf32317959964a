/*
 * Holds the bucket name of a BackBlaze destination.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Destination.BackBlaze;

[DataContract]
public class BackBlazeSettingsInfoDto
{
    [DataMember]
    public string BucketName { get; set; }
}
