/*
 * Minimal command-line view used to read only the DBMS type before the full credentials are
 * loaded.
 */
#region << Using >>

using PRINORA.Channel.Contract.Cli;

#endregion

namespace PRINORA.Channel.Contract.DataContract.Credentials
{
    public class DbmsInfo
    {
        [CliArgument("--dbms-type", true)]
        [CliArgument("--db-type", true)]
        [CliArgument("-dt", false)]
        public DbmsType DbmsType { get; set; }
    }
}
