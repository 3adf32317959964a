using System.Runtime.Serialization;
using Tortevik.SqlServerMeta;
using PRINORA.Channel.Contract.Cli;
using PRINORA.Channel.Contract.DataContract.Credentials;

namespace PRINORA.Channel.Contract.DataContract
{
    [DataContract]
    public class RemoteSqlCredentialsInfo : CredentialsShortInfo, IIntegratedSecurityCredentials
    {
        public RemoteSqlCredentialsInfo()
        {
            ServerType = ServerType.RemoteSqlServer;
        }

        #region Properties
        [DataMember]
        [CliArgument("--name", true)]
        [CliArgument("-n", false)]
        [CliArgument("--host", true)]
        [CliArgument("-h", false)]
        [CliRequired]
        public string ServerName { get; set; }

        /// <summary>
        /// Defaults to false here, while the local SQL credentials default to true.
        /// </summary>
        [DataMember]
        [CliArgument("--integrated-security", true)]
        [CliArgument("-is", false)]
        [CliDefault(false)]
        public bool IsIntegratedSecurity { get; set; }

        [DataMember]
        [CliArgument("--domain", true)]
        [CliArgument("-d", false)]
        public string Domain { get; set; }

        /// <summary>
        /// Unlike the local variant, the user is required in every case, not only when a domain is
        /// given.
        /// </summary>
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
        /// The CLI default is 180; an instance built in code starts at 0.
        /// </summary>
        [DataMember]
        [CliArgument("--timeout", true)]
        [CliArgument("-to", false)]
        [CliDefault(180)]
        public int Timeout { get; set; }
        #endregion

        public string GetFullUserName()
        {
            // Uses the local rule: with no domain and user "sa" the result is just "sa".
            return LocalSqlCredentialsInfo.CombineUserName(this.Domain, this.UserName);
        }

        /// <summary>
        /// Runs after CLI options are loaded, so the display name follows ServerName.
        /// </summary>
        [CliAfterLoad]
        internal void CliAfterLoad()
        {
            this.Name = this.ServerName;
        }
    }
}
