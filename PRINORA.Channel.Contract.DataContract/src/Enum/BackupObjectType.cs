/*
 * Data-contract byte enum of backed-up object kinds; values skip from Database 1 to Folder 4.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Enum
{
    [DataContract]
    public enum BackupObjectType : byte
    {
        [EnumMember]
        Unknown = 0,

        [EnumMember]
        Database = 1,

        [EnumMember]
        Folder = 4
    }
}
