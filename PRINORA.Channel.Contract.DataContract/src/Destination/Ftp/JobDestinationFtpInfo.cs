/*
 * FTP destination contract that pairs credentials with the server connection settings.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Destination.Ftp;

[DataContract]
public class JobDestinationFtpInfo : BaseJobDestintionInfo
{
    [DataMember]
    public FtpAccessInfo FtpAccessInfo { get; set; }

    [DataMember]
    public FtpDestinationSettingsInfo FtpDestinationSettingsInfo { get; set; }

    /// <summary>
    /// Declared string? here, but the getter still dereferences FtpDestinationSettingsInfo, so that
    /// object must be non-null.
    /// </summary>
    public override string? ConfigurationName => FtpDestinationSettingsInfo.HostName;
}
