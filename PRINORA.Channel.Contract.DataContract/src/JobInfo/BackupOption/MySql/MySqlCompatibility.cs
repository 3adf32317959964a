/*
 * Int-backed data-contract list of MySQL compatibility modes, unlike most sibling enums, which use
 * byte; None is value 0 and so applies when a field is left unset.
 */
using System.Runtime.Serialization;
using PRINORA.Channel.Contract.Cli;

namespace PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.MySql
{
    [DataContract]
    public enum MySqlCompatibility
    {
        [EnumMember]
        None,

        [EnumMember]
        Ansi,

        [EnumMember]
        Db2,

        [EnumMember]
        Maxdb,

        [EnumMember]
        Mysql323,

        [EnumMember]
        Mysql40,

        [EnumMember]
        Mssql,

        [EnumMember]
        Oracle,

        [EnumMember]
        Traditional
    }
}
