/*
 * Optional login and password for reaching a folder destination; either may be null.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Destination.Folder;

[DataContract]
public class FolderAccessInfo
{
    [DataMember]
    public string? Login { get; set; }

    [DataMember]
    public string? Password { get; set; }
}
