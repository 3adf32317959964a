/*
 * Holds the single path setting of a folder destination.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Destination.Folder;

[DataContract]
public class FolderDestinationSettingsInfo
{
    [DataMember]
    public string Path { get; set; }
}
