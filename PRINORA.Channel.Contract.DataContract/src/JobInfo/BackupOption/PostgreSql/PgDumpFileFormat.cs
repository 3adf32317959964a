/*
 * Byte-backed data-contract pg_dump output formats; Plain is 0 and the default, then Custom 1 and
 * Tar 2.
 */
using System.Runtime.Serialization;
using PRINORA.Channel.Contract.Cli;

namespace PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.PostgreSql
{
    [DataContract]
    public enum PgDumpFileFormat : byte
    {
        [EnumMember]
        Plain,

        [EnumMember]
        Custom,

        [EnumMember]
        Tar
    }
}
