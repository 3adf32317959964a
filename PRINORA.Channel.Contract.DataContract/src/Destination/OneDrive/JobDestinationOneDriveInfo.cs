/*
 * OneDrive destination whose only member of its own is a TokenInfo.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Destination.OneDrive;

[DataContract]
public class JobDestinationOneDriveInfo : BaseJobDestintionInfo
{
    [DataMember]
    public TokenInfo? OneDriveAccessInfo { get; set; }

    /// <summary>
    /// Uses ?. so a null token gives a null name.
    /// </summary>
    public override string ConfigurationName => OneDriveAccessInfo?.DislayName;
}
