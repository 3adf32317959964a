/*
 * Data-contract byte enum of backup kinds; Unknown is 0, Full is 1, and the rest count up
 * implicitly, so Folder is 6.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract
{
    [DataContract]
    public enum BackupType : byte
    {
        [EnumMember]
        Unknown = 0,

        [EnumMember]
        Full = 1,

        [EnumMember]
        Differential,

        [EnumMember]
        TransactionLog,

        [EnumMember]
        FullCopyOnly,

        [EnumMember]
        TransactionLogCopyOnly,

        [EnumMember]
        Folder,
    }
}
