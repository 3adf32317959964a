/*
 * OneDrive4Business destination: a token set plus optional endpoint settings.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Destination.OneDrive4Business;

[DataContract]
public class JobDestinationOneDrive4BusinessInfo : BaseJobDestintionInfo
{
    [DataMember]
    public TokenInfo? OneDrive4BusinessAccessInfo { get; set; }

    [DataMember]
    public OneDriveForBusinessSettingsInfo? OneDriveForBusinessSettings { get; set; }

    /// <summary>
    /// The name comes from the token alone, so it is null when OneDrive4BusinessAccessInfo is null,
    /// whatever the settings hold.
    /// </summary>
    public override string ConfigurationName => OneDrive4BusinessAccessInfo?.DislayName;
}
