/*
 * Folder destination contract that pairs optional credentials with the target path.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Destination.Folder;

[DataContract]
public class JobDestinationFolderInfo : BaseJobDestintionInfo
{
    [DataMember]
    public FolderAccessInfo FolderAccessInfo { get; set; }

    [DataMember]
    public FolderDestinationSettingsInfo FolderDestinationSettingsInfo { get; set; }

    /// <summary>
    /// Reads Path with no null check on FolderDestinationSettingsInfo, so that object must be
    /// present before this is read.
    /// </summary>
    public override string ConfigurationName => FolderDestinationSettingsInfo.Path;
}
