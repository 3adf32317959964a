/*
 * Data-contract byte enum pairing object kind with backup kind, such as DatabaseFullBackup 1, up
 * to FolderFullBackup 4; Unknown is 0.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Enum
{
    [DataContract]
    public enum ObjectType : byte
    {
        [EnumMember]
        Unknown = 0,

        [EnumMember]
        DatabaseFullBackup = 1,

        [EnumMember]
        DatabaseDifferentialBackup = 2,

        [EnumMember]
        DatabaseTransactionLogBackup = 3,

        [EnumMember]
        FolderFullBackup = 4
    }
}
