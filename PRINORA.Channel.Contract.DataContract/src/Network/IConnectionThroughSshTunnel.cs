/*
 * Settings a connection type implements to go through an SSH tunnel: a switch, host, port and
 * user, the AuthenticationMethod choice with password and private key fields, and a mapped port.
 */
namespace PRINORA.Channel.Contract.DataContract.Network
{
    public interface IConnectionThroughSshTunnel
    {
        bool UseSsh { get; set; }

        string SshHostName { get; set; }

        ushort SshPort { get; set; }

        string SshUserName { get; set; }

        AuthenticationMethod SshAuthenticationMethod { get; set; }

        string SshPassword { get; set; }

        string SshPrivateKey { get; set; }

        ushort SshMappedPort { get; set; }
    }
}
