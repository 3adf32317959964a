/*
 * Ways a PostgreSQL password is supplied, each carrying CLI names; Environment accepts both
 * environment and env, File only file.
 */
using System;
using System.Runtime.Serialization;
using PRINORA.Channel.Contract.Cli;

namespace PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.PostgreSql
{
    [DataContract]
    public enum PostgresqlPasswordSetterType : byte
    {
        [CliEnumMember("environment")]
        [CliEnumMember("env")]
        [EnumMember]
        Environment,

        [EnumMember]
        [CliEnumMember("file")]
        File
    }
}
