/*
 * Low-level connection switches for FTP-family transfers, mostly booleans, plus host-key algorithm
 * choices. FtpDestinationSettingsInfo holds this group through a nullable member, so the whole
 * group may be absent.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Destination.Ftp;

[DataContract]
public class FtpAdvancedSettingsInfo
{
    [DataMember]
    public bool ConnectPassiveLater { get; set; }

    [DataMember]
    public bool DisableInvalidPassiveModeAddressWorkaround { get; set; }

    [DataMember]
    public bool EnableControlConnectionFlushing { get; set; }

    [DataMember]
    public bool PauseBeforeUploadClose { get; set; }

    [DataMember]
    public bool UseLargeBuffers { get; set; }

    /// <summary>
    /// Named through its full namespace path rather than a using directive.
    /// </summary>
    [DataMember]
    public Channel.Contract.DataContract.Enum.SshHostKeyAlgorithm PreferedSshHostKeyAlgorithm { get; set; }

    /// <summary>
    /// Nullable free text kept alongside the single preferred algorithm above.
    /// </summary>
    [DataMember]
    public string? HostKeyAlgorithms { get; set; }

    [DataMember]
    public bool EnableMlst { get; set; }
}
