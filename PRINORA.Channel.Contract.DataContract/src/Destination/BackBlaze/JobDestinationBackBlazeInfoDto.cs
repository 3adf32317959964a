/*
 * BackBlaze destination contract that pairs the account credentials with the bucket settings.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Destination.BackBlaze;

[DataContract]
public class JobDestinationBackBlazeInfoDto : BaseJobDestintionInfo
{
    [DataMember]
    public BackBlazeAccessInfoDto BackBlazeAccessInfo { get; set; }

    [DataMember]
    public BackBlazeSettingsInfoDto BackBlazeSettingsInfo { get; set; }

    /// <summary>
    /// Dereferences BackBlazeSettingsInfo directly, so a null settings object makes this getter
    /// throw.
    /// </summary>
    public override string ConfigurationName => BackBlazeSettingsInfo.BucketName;
}
