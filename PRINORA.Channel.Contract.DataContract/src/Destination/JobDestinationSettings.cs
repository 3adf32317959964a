/*
 * Per-destination options held by every destination through the base class. They are a keep
 * period, an optional second keep period named IncKeepInfo, backup-type and destination-type
 * selectors, an optional path and a switch for file validation errors.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Destination;

[DataContract]
public class JobDestinationSettings
{
    [DataMember]
    public KeepInfo KeepInfo { get; set; }
    [DataMember]
    public KeepInfo? IncKeepInfo { get; set; }
    [DataMember]
    public BackupTypes BackupTypes { get; set; }
    [DataMember]
    public JobDestinationType JobDestinationType { get; set; }
    /// <summary>
    /// JobDestinationS3CompatibleInfo appends this value to its ConfigurationName; a null here adds
    /// nothing after the space.
    /// </summary>
    [DataMember]
    public string? Path { get; set; }
    [DataMember]
    public bool ErrorOnFileValidation { get; set; }
}
