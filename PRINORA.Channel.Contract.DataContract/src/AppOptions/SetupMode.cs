/*
 * Setup modes parsed from the command line; only the exact spellings listed match, so "SILENT" is
 * rejected.
 */
using PRINORA.Channel.Contract.Cli;

namespace PRINORA.Channel.Contract.DataContract.AppOptions
{
    public enum SetupMode : byte
    {
        [CliEnumMember("normal")]
        [CliEnumMember("Normal")]
        Normal = 0,

        [CliEnumMember("silent")]
        [CliEnumMember("Silent")]
        Silent = 1
    }
}
