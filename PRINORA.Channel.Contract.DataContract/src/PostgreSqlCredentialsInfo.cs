/*
 * Defines two serializable credential types, one for phpMyAdmin and one for PostgreSQL, both built
 * on CredentialsShortInfo. Each constructor fixes ServerType. Each property is a DataMember for
 * serialization and carries CLI attributes that give its long and short aliases, its default, or
 * its required rule; some SSH fields are required only when UseSsh is true. After the CLI values
 * are loaded, the method tagged CliAfterLoad overwrites the inherited Name: phpMyAdmin uses the
 * URL, and PostgreSQL uses "host:port".
 */
using System.Runtime.Serialization;
using Tortevik.SqlServerMeta;
using PRINORA.Channel.Contract.Cli;
using PRINORA.Channel.Contract.DataContract.Credentials;
using PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.PostgreSql;
using PRINORA.Channel.Contract.DataContract.Network;

namespace PRINORA.Channel.Contract.DataContract
{
    [DataContract]
    public class PhpMyAdminCredentialsInfo : CredentialsShortInfo
    {
        public PhpMyAdminCredentialsInfo()
        {
            // Set here so every instance, whether built in code or from CLI options, reports the
            // right server type.
            ServerType = ServerType.PhpMyAdminServer;
        }

        #region Properties
        /// <summary>
        /// Besides being the connection target, HostName becomes the display Name once CLI loading
        /// finishes.
        /// </summary>
        [DataMember]
        [CliArgument("--url", true)]
        [CliArgument("-url", false)]
        [CliRequired]
        public string HostName { get; set; }


        [DataMember]
        [CliArgument("--user", true)]
        [CliArgument("-u", false)]
        [CliRequired]
        public string UserName { get; set; }

        [DataMember]
        [CliArgument("--password", true)]
        [CliArgument("-p", false)]
        public string Password { get; set; }

        /// <summary>
        /// Has neither a CliDefault nor a CliRequired, unlike the URL and user.
        /// </summary>
        [DataMember]
        [CliArgument("--server", true)]
        [CliArgument("-s", false)]
        public string MySqlInstanceName { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Runs after CLI options are loaded, so the display name follows the given URL.
        /// </summary>
        [CliAfterLoad]
        internal void CliAfterLoad()
        {
            // Replaces any Name set earlier, and a null HostName leaves Name null.
            this.Name = HostName;
        }
        #endregion
    }

    [DataContract]
    public class PostgreSqlCredentialsInfo : CredentialsShortInfo
    {
        public PostgreSqlCredentialsInfo()
        {
            // The PostgreSQL type is fixed here, so the CLI does not have to choose it.
            ServerType = ServerType.PostgreSql;
            // Matches the CLI default, so objects built in code also start with password
            // authentication.
            SshAuthenticationMethod = AuthenticationMethod.Password;
        }

        #region Properties
        [DataMember]
        [CliArgument("--host", true)]
        [CliArgument("-h", false)]
        [CliRequired]
        public string ServerName { get; set; }

        /// <summary>
        /// The 5432 default comes only from the CLI attribute; the constructor does not set Port,
        /// so an instance built in code starts at 0 until assigned.
        /// </summary>
        [DataMember]
        [CliArgument("--port", true)]
        [CliArgument("-P", false)]
        [CliDefault((ushort)5432)]
        public ushort Port { get; set; }

        [DataMember]
        [CliArgument("--user", true)]
        [CliArgument("-u", false)]
        [CliRequired]
        public string UserName { get; set; }

        [DataMember]
        [CliArgument("--password", true)]
        [CliArgument("-p", false)]
        public string Password { get; set; }

        /// <summary>
        /// "postgres" is filled in only through the CLI default; instances built in code keep null.
        /// </summary>
        [DataMember]
        [CliArgument("--default-database", true)]
        [CliArgument("-ddb", false)]
        [CliDefault("postgres")]
        public string DefaultDatabaseName { get; set; }

        /// <summary>
        /// As with Port, Prefer applies only through the CLI; an instance built in code holds the
        /// enum's zero value until set.
        /// </summary>
        [DataMember]
        [CliArgument("--ssl-mode", true)]
        [CliArgument("-sslm", false)]
        [CliDefault(SslMode.Prefer)]
        public SslMode SslMode { get; set; }

        /// <summary>
        /// Environment is the CLI default only; the constructor leaves this at the enum's zero
        /// value.
        /// </summary>
        [DataMember]
        [CliArgument("--password-setter-type", true)]
        [CliArgument("-pst", false)]
        [CliDefault(PostgresqlPasswordSetterType.Environment)]
        public PostgresqlPasswordSetterType PasswordSetterType { get; set; }

        [DataMember]
        [CliArgument("--pgsql-path", true)]
        [CliArgument("-ps", false)]
        public string PathToBinFolder { get; set; }

        //Ssh connection data
        [DataMember]
        [CliArgument("--use-ssh", true)]
        [CliArgument("-ssh", false)]
        [CliDefault(false)]
        public bool UseSsh { get; set; }

        /// <summary>
        /// Required only when UseSsh is true; a connection without SSH may omit it.
        /// </summary>
        [DataMember]
        [CliArgument("--ssh-host", true)]
        [CliArgument("-sshh", false)]
        [CliRequired(RootProperty = nameof(UseSsh), RootValue = true)]
        public string SshHostName { get; set; }

        /// <summary>
        /// 22 is applied only by the CLI default; an instance built in code has SshPort 0 until
        /// set.
        /// </summary>
        [DataMember]
        [CliArgument("--ssh-port", true)]
        [CliArgument("-sshp", false)]
        [CliDefault((ushort)22)]
        public ushort SshPort { get; set; }

        /// <summary>
        /// Required by the CLI only when UseSsh is true, like SshHostName.
        /// </summary>
        [DataMember]
        [CliArgument("--ssh-user", true)]
        [CliArgument("-sshu", false)]
        [CliRequired(RootProperty = nameof(UseSsh), RootValue = true)]
        public string SshUserName { get; set; }

        /// <summary>
        /// Has two long aliases and one short alias, which all set the same value.
        /// </summary>
        [DataMember]
        [CliArgument("--ssh-authentication-method", true)]
        [CliArgument("--ssh-auth-method", true)]
        [CliArgument("-ssham", false)]
        [CliDefault(AuthenticationMethod.Password)]
        public AuthenticationMethod SshAuthenticationMethod { get; set; }

        [DataMember]
        [CliArgument("--ssh-password", true)]
        [CliArgument("--sshup", false)]
        public string SshPassword { get; set; }

        /// <summary>
        /// Has no CLI argument, so a private key can only be set through the data contract or code.
        /// </summary>
        [DataMember]
        public string SshPrivateKey { get; set; }

        /// <summary>
        /// Required only with UseSsh true. Being a ushort with no default, it stays 0 when not
        /// supplied.
        /// </summary>
        [DataMember]
        [CliArgument("--ssh-local-mapped-port", true)]
        [CliArgument("--sshmp", true)]
        [CliRequired(RootProperty = nameof(UseSsh), RootValue = true)]
        public ushort SshMappedPort { get; set; }



        #endregion

        #region Methods

        /// <summary>
        /// Overwrites the inherited Name even when ServerName is null, which gives a Name such as
        /// ":5432".
        /// </summary>
        [CliAfterLoad]
        internal void AfterLoad()
        {
            // Display name is host and port, for example "db1" with the default port gives
            // "db1:5432".
            this.Name = $"{this.ServerName}:{this.Port}";
        }
        #endregion
    }
}
