/*
 * PostgreSQL SSL modes as a byte data-contract enum, each tagged with its CLI text; values follow
 * declaration order, so Allow is 3, after Require.
 */
using System.Runtime.Serialization;
using PRINORA.Channel.Contract.Cli;

namespace PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.PostgreSql
{
    [DataContract]
    public enum SslMode : byte
    {
        [CliEnumMember("disable")]
        [EnumMember]
        Disable,

        [EnumMember]
        [CliEnumMember("prefer")]
        Prefer,

        [EnumMember]
        [CliEnumMember("require")]
        Require,

        [EnumMember]
        [CliEnumMember("allow")]
        Allow,

        /// <summary>
        /// Hyphen and underscore spellings both map here; VerifyFull does the same.
        /// </summary>
        [EnumMember]
        [CliEnumMember("verify-ca")]
        [CliEnumMember("verify_ca")]
        VerifyCa,

        [EnumMember]
        [CliEnumMember("verify-full")]
        [CliEnumMember("verify_full")]
        VerifyFull
    }
}
