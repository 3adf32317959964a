/*
 * Command-line options for disconnecting. It holds a single ask flag declared to default to true.
 */
#region << Using >>

using PRINORA.Channel.Contract.Cli;

#endregion

namespace PRINORA.Channel.Contract.DataContract.AppOptions
{
    public class AppDisconnectInfo
    {
        [CliArgument("--ask", true)]
        [CliArgument("-ask", false)]
        [CliDefault(true)]
        public bool IsAsk { get; set; }
    }
}
