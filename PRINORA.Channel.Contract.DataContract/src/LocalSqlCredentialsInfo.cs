using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using Tortevik.SqlServerMeta;
using PRINORA.Channel.Contract.Cli;
using PRINORA.Channel.Contract.DataContract.Credentials;
using System.Linq;

namespace PRINORA.Channel.Contract.DataContract
{
    [DataContract]
    public class LocalSqlCredentialsInfo : CredentialsShortInfo, IIntegratedSecurityCredentials
    {
        public LocalSqlCredentialsInfo()
        {
            ServerType = ServerType.LocalSqlServer;
        }

        #region Properties
        /// <summary>
        /// There is no DataMember here; the value is serialized through the inherited Name. Six
        /// option aliases map to it, and CliDefault supplies ".".
        /// </summary>
        [CliArgument("--name", true)]
        [CliArgument("-n", false)]
        [CliArgument("--server-name", true)]
        [CliArgument("-sn", false)]
        [CliArgument("--host", true)]
        [CliArgument("-h", false)]
        [CliDefault(".")]
        public string ServerName
        {
            get { return Name; }
            set { Name = value; }
        }

        [DataMember]
        [CliArgument("--integrated-security", true)]
        [CliArgument("-is", false)]
        [CliDefault(true)]
        public bool IsIntegratedSecurity { get; set; }

        [DataMember]
        [CliArgument("--domain", true)]
        [CliArgument("-d", false)]
        public string Domain { get; set; }

        [DataMember]
        [CliArgument("--user", true)]
        [CliArgument("-u", false)]
        [CliRequired(RootProperty = nameof(Domain))]
        public string UserName { get; set; }

        [DataMember]
        [CliArgument("--password", true)]
        [CliArgument("-p", false)]
        public string Password { get; set; }
        #endregion

        public string GetFullUserName()
        {
            return CombineUserName(this.Domain, this.UserName);
        }

        internal static IEnumerable<Regex> Regexes()
        {
            yield return new Regex(@"^(?'username'[^@\\]+)@(?'domain'[^@\\]+)$");
            yield return new Regex(@"^(?'domain'[^@\\]+)\\(?'username'[^@\\]+)$");
        }

        public static string CombineUserName(string domainName, string userName)
        {
            if (string.IsNullOrEmpty(domainName) && string.IsNullOrEmpty(userName))
            {
                return string.Empty;
            }

            if (!string.IsNullOrEmpty(domainName))
            {
                return string.Format("{0}\\{1}", domainName, userName);

            }

            return userName;
        }


        public static void ExtractUserName(string fullUserName, out string userName, out string domain)
        {
            // Null or empty input sets both outputs to null.
            if (string.IsNullOrEmpty(fullUserName))
            {
                userName = null;
                domain = null;
                return;
            }

            var matches = Regexes().Select(x => x.Match(fullUserName)).Where(x => x.Success);

            var match = matches.FirstOrDefault();

            // No pattern matched, as with a plain name or one with two separators. The whole
            // string becomes the user name and the domain is null. A successful match never yields
            // a null domain.
            if (match == null)
            {
                userName = fullUserName;
                domain = null;

                return;
            }

            userName = match.Groups["username"].Value;
            domain = match.Groups["domain"].Value;
        }
    }
}
