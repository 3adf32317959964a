/*
 * Data-contract byte enum of job kinds, numbered explicitly: Unknown 0, Backup 1, Maintenance 2
 * and Restore 3.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Enum
{
    [DataContract]
    public enum JobType : byte
    {
        [EnumMember]
        Unknown = 0,

        [EnumMember]
        Backup = 1,

        [EnumMember]
        Maintenance = 2,

        [EnumMember]
        Restore = 3
    }
}
