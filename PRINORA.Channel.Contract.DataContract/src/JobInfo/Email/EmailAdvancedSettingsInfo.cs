/*
 * SMTP sending options for job emails: sender, server, port, authentication, SSL and credentials.
 * EnableSsl defaults to true through a nullable backing field.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.JobInfo.Email;

[DataContract]
public class EmailAdvancedSettingsInfo
{
    /// <summary>
    /// The backing field stays null until EnableSsl is assigned. DataContractSerializer skips field
    /// initializers and calls no setter for a member missing from the data, so null is what lets an
    /// old payload without EnableSsl still read as true.
    /// </summary>
    private bool? _enableSsl;

    [DataMember]
    public EmailType EmailType { get; set; }

    [DataMember]
    public string? FromEmail { get; set; }

    [DataMember]
    public string? SmtpMailServer { get; set; }

    /// <summary>
    /// A ushort, so ports range from 0 to 65535.
    /// </summary>
    [DataMember]
    public ushort PortMailServer { get; set; }

    [DataMember]
    public bool IsActiveAuth { get; set; }

    [DataMember]
    public bool EnableSsl
    {
        // Example: a new or deserialized object whose setter was never called returns true; after
        // EnableSsl = false it returns false.
        get => _enableSsl ?? true;
        set => _enableSsl = value;
    }

    [DataMember]
    public string? UserName { get; set; }

    [DataMember]
    public string? Password { get; set; }
}
