/*
 * Google Drive destination whose only member of its own is a TokenInfo.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Destination.GoogleDrive;

[DataContract]
public class JobDestinationGoogleDriveInfo : BaseJobDestintionInfo
{
    [DataMember]
    public TokenInfo GoogleDriveAccessInfo { get; set; }

    /// <summary>
    /// The property is declared non-nullable, yet the getter uses ?. so a null token still yields a
    /// null name.
    /// </summary>
    public override string ConfigurationName => GoogleDriveAccessInfo?.DislayName;
}
