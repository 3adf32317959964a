/*
 * Setup actions parsed from command-line text by CliFactory; only "install"/"Install" and
 * "update"/"Update" match exactly.
 */
using PRINORA.Channel.Contract.Cli;

namespace PRINORA.Channel.Contract.DataContract.AppOptions
{
    public enum SetupAction : byte
    {
        [CliEnumMember("install")]
        [CliEnumMember("Install")]
        Install = 0,

        [CliEnumMember("update")]
        [CliEnumMember("Update")]
        Update = 1
    }
}
