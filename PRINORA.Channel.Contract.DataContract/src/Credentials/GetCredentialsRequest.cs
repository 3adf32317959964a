/*
 * Command-line request naming a stored connection by id, by DBMS type, or by name.
 */
#region << Using >>

using PRINORA.Channel.Contract.Cli;

#endregion

namespace PRINORA.Channel.Contract.DataContract.Credentials
{
    public class GetCredentialsRequest
    {
        #region Public properties                                                 

        /// <summary>
        /// Declared default 0 when --connection-id is absent.
        /// </summary>
        [CliArgument("--connection-id", true)]
        [CliArgument("-ci", false)]
        [CliDefault(0)]
        public long Id { get; set; }

        /// <summary>
        /// Declared default None. CliCredentialsFactory rejects None if this value is passed there.
        /// </summary>
        [CliArgument("--dbms-type", true)]
        [CliArgument("--db-type", true)]
        [CliArgument("-dt", false)]
        [CliDefault(DbmsType.None)]
        public DbmsType DbmsType { get; set; }

        /// <summary>
        /// No default is declared, so this stays null when the option is absent.
        /// </summary>
        [CliArgument("--connection-name", true)]
        [CliArgument("-cn", false)]
        public string DbmsName { get; set; }

        #endregion
    }
}
