/*
 * Token set for the account-linked destinations: Box, Dropbox, Google Drive, OneDrive,
 * OneDrive4Business and Yandex Disk. Each of those reads its ConfigurationName from DislayName.
 */
using System;
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Destination;

[DataContract]
public class TokenInfo
{
    [DataMember]
    public string? RefreshToken { get; set; }

    [DataMember]
    public DateTime? ExpiresAt { get; set; }

    [DataMember]
    public string? AccessToken { get; set; }

    [DataMember]
    public string? DislayName { get; set; }

    [DataMember]
    public string? Message { get; set; }
    /// <summary>
    /// Not nullable, so it reads as 0 when absent from serialized data.
    /// </summary>
    [DataMember]
    public byte ApiServiceType { get; set; }
}
