/*
 * Abstract base for every destination contract. It carries what all destinations share: ids,
 * order, per-destination settings and element data. Each subclass adds its own access and settings
 * objects and supplies ConfigurationName from them. The KnownType list lets DataContractSerializer
 * read any of the twelve listed subclasses wherever this base type is declared, such as a
 * collection that mixes destinations.
 */
using PRINORA.Channel.Contract.DataContract.Destination.Azure;
using PRINORA.Channel.Contract.DataContract.Destination.BackBlaze;
using PRINORA.Channel.Contract.DataContract.Destination.Box;
using PRINORA.Channel.Contract.DataContract.Destination.Dropbox;
using PRINORA.Channel.Contract.DataContract.Destination.Folder;
using PRINORA.Channel.Contract.DataContract.Destination.Ftp;
using PRINORA.Channel.Contract.DataContract.Destination.GoogleDrive;
using PRINORA.Channel.Contract.DataContract.Destination.OneDrive;
using PRINORA.Channel.Contract.DataContract.Destination.OneDrive4Business;
using PRINORA.Channel.Contract.DataContract.Destination.S3Compatible;
using PRINORA.Channel.Contract.DataContract.Destination.AmazonS3;
using PRINORA.Channel.Contract.DataContract.Destination.YandexDisk;
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Destination;

/// <summary>
/// A subclass missing from this list fails to deserialize through the base type unless it is given
/// to the serializer another way, so a new destination type needs its own entry here.
/// </summary>
[DataContract]
[KnownType(typeof(JobDestinationFolderInfo))]
[KnownType(typeof(JobDestinationFtpInfo))]
[KnownType(typeof(JobDestinationAmazonS3Info))]
[KnownType(typeof(JobDestinationAzureInfo))]
[KnownType(typeof(JobDestinationDropboxInfo))]
[KnownType(typeof(JobDestinationGoogleDriveInfo))]
[KnownType(typeof(JobDestinationOneDrive4BusinessInfo))]
[KnownType(typeof(JobDestinationOneDriveInfo))]
[KnownType(typeof(JobDestinationBoxInfo))]
[KnownType(typeof(JobDestinationBackBlazeInfoDto))]
[KnownType(typeof(JobDestinationYandexDiskInfoDto))]
[KnownType(typeof(JobDestinationS3CompatibleInfo))]
public abstract class BaseJobDestintionInfo
{
    /// <summary>
    /// Nullable, so a destination can be carried with no id set; null is written as a nil element.
    /// </summary>
    [DataMember]
    public int? DestinationId { get; set; }

    [DataMember]
    public int? JobId { get; set; }

    /// <summary>
    /// Not a DataMember, so it is never serialized; each side computes it from the subclass's own
    /// serialized members.
    /// </summary>
    public abstract string ConfigurationName { get; }

    /// <summary>
    /// A byte, so order positions range from 0 to 255.
    /// </summary>
    [DataMember]
    public byte Ord { get; set; }

    [DataMember]
    public bool IsDefaultAdvancedSetting { get; set; }

    [DataMember]
    public JobDestinationSettings JobDestinationSettings { get; set; }

    [DataMember]
    public ElementInfo ElementInfo { get; set; }
}
