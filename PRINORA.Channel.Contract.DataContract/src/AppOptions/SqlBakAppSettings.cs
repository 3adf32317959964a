/*
 * Command-line settings that map an agent name and a working folder.
 */
#region << Using >>

using PRINORA.Channel.Contract.Cli;

#endregion

namespace PRINORA.Channel.Contract.DataContract.AppOptions
{
    public class SqlBakAppSettings
    {
        #region Public properties                                              

        /// <summary>
        /// These are the same option names that AppConnectInfo maps to ServerName. Here they fill
        /// AgentName.
        /// </summary>
        [CliArgument("--server-name", true)]
        [CliArgument("-sn", false)]
        public string AgentName { get; set; }

        /// <summary>
        /// The two long spellings and one short alias all fill WorkingDirectory.
        /// </summary>
        [CliArgument("--temporary-folder", true)]
        [CliArgument("--temp-folder", true)]
        [CliArgument("-tf", false)]
        public string WorkingDirectory { get; set; }

        #endregion
    }
}
