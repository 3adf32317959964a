/*
 * Byte-backed data-contract SQL statement kinds: Insert 0, Update 1, Replace 2, with Insert as the
 * default.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.PhpMyAdmin
{
    [DataContract]
    public enum PhpMyAdminSqlType : byte
    {
        [EnumMember] Insert,

        [EnumMember] Update,

        [EnumMember] Replace
    }
}
