/*
 * Dropbox destination whose only member of its own is a TokenInfo.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Destination.Dropbox;

[DataContract]
public class JobDestinationDropboxInfo : BaseJobDestintionInfo
{
    [DataMember]
    public TokenInfo? Token { get; set; }

    /// <summary>
    /// Uses ?. so a null Token gives a null name.
    /// </summary>
    public override string ConfigurationName => Token?.DislayName;
}
