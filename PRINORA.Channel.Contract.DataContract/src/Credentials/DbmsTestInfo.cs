/*
 * Command-line option controlling whether a test is run. It is declared to default to true.
 */
#region << Using >>

using PRINORA.Channel.Contract.Cli;

#endregion

namespace PRINORA.Channel.Contract.DataContract.Credentials
{
    public class DbmsTestInfo
    {
        #region Public properties                                              

        [CliArgument("--test", true)]
        [CliArgument("-test", false)]
        [CliDefault(true)]
        public bool WithTest { get; set; }

        #endregion
    }
}
