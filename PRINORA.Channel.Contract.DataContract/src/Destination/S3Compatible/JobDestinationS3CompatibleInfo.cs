/*
 * S3-compatible destination contract that reuses the AmazonS3 access contract for credentials and
 * adds its own endpoint and bucket settings.
 */
using PRINORA.Channel.Contract.DataContract.Destination.AmazonS3;
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Destination.S3Compatible;
[DataContract]
public class JobDestinationS3CompatibleInfo : BaseJobDestintionInfo
{
    [DataMember]
    public AmazonS3AccessInfo S3AccessInfo { get; set; }

    [DataMember]
    public S3CompatibleSettingsInfo S3SettingsInfo { get; set; }

    /// <summary>
    /// Example: Bucket "backups" with Path "daily" gives "backups daily", and a null Path gives
    /// "backups ". Both S3SettingsInfo and JobDestinationSettings must be non-null, or the getter
    /// throws.
    /// </summary>
    public override string ConfigurationName => S3SettingsInfo.Bucket + " " + JobDestinationSettings.Path;
}
