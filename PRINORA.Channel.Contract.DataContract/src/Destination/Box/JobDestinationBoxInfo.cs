/*
 * Box destination whose only member of its own is a TokenInfo.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Destination.Box;

[DataContract]
public class JobDestinationBoxInfo : BaseJobDestintionInfo
{
    [DataMember]
    public TokenInfo? BoxAccessInfo { get; set; }

    /// <summary>
    /// Uses ?. so a missing token yields a null name instead of throwing.
    /// </summary>
    public override string ConfigurationName => BoxAccessInfo?.DislayName;
}
