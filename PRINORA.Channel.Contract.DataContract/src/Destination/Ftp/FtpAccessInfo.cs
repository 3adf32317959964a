/*
 * Sign-in data for an FTP-family destination. An AuthenticationMethod value sits beside a login, a
 * password and an SSH private key, so one contract holds both password and key material.
 */
using PRINORA.Channel.Contract.DataContract.Network;
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Destination.Ftp;

[DataContract]
public class FtpAccessInfo
{
    [DataMember]
    public AuthenticationMethod AuthenticationMethod { get; set; }

    [DataMember]
    public string Login { get; set; }

    [DataMember]
    public string Password { get; set; }

    [DataMember]
    public string SshPrivateKey { get; set; }
}
