/*
 * Base job options: a switch for publishing a web log and an optional WebLogUri string.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.Common;

[DataContract]
public class CommonJobOptionsInfo
{
    [DataMember]
    public bool PublishWebLog { get; set; }

    [DataMember]
    public string? WebLogUri { get; set; }
}
