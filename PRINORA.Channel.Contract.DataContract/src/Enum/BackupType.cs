/*
 * Data-contract byte enum of backup kinds with explicit values 0 to 5; unlike the other BackupType
 * it has no Folder member.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Enum
{
    [DataContract]
    public enum BackupType : byte
    {
        [EnumMember]
        Unknown = 0,

        [EnumMember]
        Full = 1,

        [EnumMember]
        Diff = 2,

        [EnumMember]
        TranLog = 3,

        [EnumMember]
        FullCopyOnly = 4,

        [EnumMember]
        TranLogCopyOnly = 5
    }
}
