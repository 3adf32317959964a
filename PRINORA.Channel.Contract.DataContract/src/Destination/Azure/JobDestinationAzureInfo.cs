/*
 * Azure destination contract that pairs the account credentials with the container settings.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Destination.Azure;

[DataContract]
public class JobDestinationAzureInfo : BaseJobDestintionInfo
{
    [DataMember]
    public AzureAccessInfo AzureAccessInfo { get; set; }

    [DataMember]
    public AzureSettingsInfo AzureSettingsInfo { get; set; }

    /// <summary>
    /// Reads Container with no null check, so AzureSettingsInfo must be set before this is read, or
    /// the getter throws NullReferenceException.
    /// </summary>
    public override string ConfigurationName => AzureSettingsInfo.Container;
}
