/*
 * Server address, port, speed, keep-alive and protocol choices for an FTP-family destination, with
 * advanced options nested as a nullable object and optional fingerprint checking.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Destination.Ftp;

[DataContract]
public class FtpDestinationSettingsInfo
{
    [DataMember]
    public string HostName { get; set; }

    [DataMember]
    public int Port { get; set; }

    [DataMember]
    public int MaxSpeed { get; set; }

    [DataMember]
    public bool KeepAlive { get; set; }

    [DataMember]
    public int Interval { get; set; }

    [DataMember]
    public FtpProtocol FtpProtocol { get; set; }

    [DataMember]
    public FtpConnectionType ConnectionType { get; set; }

    /// <summary>
    /// May be null, so readers must cope with a missing advanced group.
    /// </summary>
    [DataMember]
    public FtpAdvancedSettingsInfo? FtpAdvancedSettings { get; set; }

    [DataMember]
    public bool VerifyServerFingerprint { get; set; }

    /// <summary>
    /// Nullable; it pairs with the VerifyServerFingerprint flag above.
    /// </summary>
    [DataMember]
    public string? ServerFingerprint { get; set; }
}
