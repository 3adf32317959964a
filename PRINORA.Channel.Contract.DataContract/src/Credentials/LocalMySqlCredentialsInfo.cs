/*
 * MySQL credentials, with optional SSH tunnel settings, loaded from the command line or by
 * serialization. The constructor fixes the server type and the SSH authentication method. After
 * CLI loading, the display Name is built from host and port. The SSH options are declared required
 * only in relation to UseSsh, via RootProperty and RootValue. The private key has no command-line
 * option, so it is set only through serialization or code.
 */
#region << Using >>

using System.Runtime.Serialization;
using Tortevik.SqlServerMeta;
using PRINORA.Channel.Contract.Cli;
using PRINORA.Channel.Contract.DataContract.Network;

#endregion

namespace PRINORA.Channel.Contract.DataContract.Credentials
{
    [DataContract]
    public class LocalMySqlCredentialsInfo : CredentialsShortInfo, IConnectionThroughSshTunnel
    {
        #region Builder                                                

        /// <summary>
        /// DataContractSerializer skips constructors, so these assignments apply only to instances
        /// created with new.
        /// </summary>
        public LocalMySqlCredentialsInfo()
        {
            ServerType = ServerType.MySqlServer;

            // Matches the declared CLI default for the same property.
            SshAuthenticationMethod = AuthenticationMethod.Password;
        }

        #endregion

        #region Public properties                                                          

        [DataMember]
        [CliArgument("--host", true)]
        [CliArgument("-h", false)]
        [CliRequired]
        public string HostName { get; set; }

        /// <summary>
        /// The cast gives a ushort constant that matches the property type. The short alias is
        /// uppercase P; lowercase -p is the password.
        /// </summary>
        [DataMember]
        [CliArgument("--port", true)]
        [CliArgument("-P", false)]
        [CliDefault((ushort)3306)]
        public ushort MySqlPort { get; set; }

        [DataMember]
        [CliArgument("--user", true)]
        [CliArgument("-u", false)]
        [CliRequired]
        public string UserName { get; set; }

        [DataMember]
        [CliArgument("--password", true)]
        [CliArgument("-p", false)]
        [CliRequired]
        public string Password { get; set; }

        #region Ssh

        [DataMember]
        [CliArgument("--use-ssh", true)]
        [CliArgument("-ssh", false)]
        [CliDefault(false)]
        public bool UseSsh { get; set; }

        /// <summary>
        /// The RootProperty and RootValue arguments tie this requirement to UseSsh being true.
        /// </summary>
        [DataMember]
        [CliArgument("--ssh-host", true)]
        [CliArgument("-sshh", false)]
        [CliRequired(RootProperty = nameof(UseSsh), RootValue = true)]
        public string SshHostName { get; set; }

        [DataMember]
        [CliArgument("--ssh-port", true)]
        [CliArgument("-sshp", false)]
        [CliDefault((ushort)22)]
        public ushort SshPort { get; set; }

        [DataMember]
        [CliArgument("--ssh-user", true)]
        [CliArgument("-sshu", false)]
        [CliRequired(RootProperty = nameof(UseSsh), RootValue = true)]
        public string SshUserName { get; set; }

        [DataMember]
        [CliArgument("--ssh-authentication-method", true)]
        [CliArgument("--ssh-auth-method", true)]
        [CliArgument("-ssham", false)]
        [CliDefault(AuthenticationMethod.Password)]
        public AuthenticationMethod SshAuthenticationMethod { get; set; }

        /// <summary>
        /// No CliRequired is declared, since password authentication is only one of the
        /// AuthenticationMethod choices.
        /// </summary>
        [DataMember]
        [CliArgument("--ssh-password", true)]
        [CliArgument("--sshup", false)]
        public string SshPassword { get; set; }

        /// <summary>
        /// This has no CliArgument, so command-line loading leaves it unset.
        /// </summary>
        [DataMember]
        public string SshPrivateKey { get; set; }

        /// <summary>
        /// Both names pass true for the equals-symbol flag. Like the SSH host and user, it is tied
        /// to UseSsh being true.
        /// </summary>
        [DataMember]
        [CliArgument("--ssh-local-mapped-port", true)]
        [CliArgument("--sshmp", true)]
        [CliRequired(RootProperty = nameof(UseSsh), RootValue = true)]
        public ushort SshMappedPort { get; set; }

        #endregion Ssh

        [DataMember]
        [CliArgument("--timeout", true)]
        [CliArgument("-to", false)]
        [CliDefault(30)]
        public int Timeout { get; set; }

        [DataMember]
        [CliArgument("--mysql-path", true)]
        [CliArgument("-ms", false)]
        public string PathToBinFolder { get; set; }

        #endregion

        /// <summary>
        /// Builds Name as host:port. For example, HostName db1 with the default port gives
        /// db1:3306.
        /// </summary>
        [CliAfterLoad]
        internal void CliAfterLoad()
        {
            Name = $"{HostName}:{MySqlPort}";
        }
    }
}
