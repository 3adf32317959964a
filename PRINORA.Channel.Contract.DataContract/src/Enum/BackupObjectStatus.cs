/*
 * Data-contract byte enum of per-object backup outcomes, Unknown at 0 followed implicitly by
 * Success, Warning, Failed and Skipped as 1 to 4.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Enum
{
    [DataContract]
    public enum BackupObjectStatus : byte
    {
        [EnumMember]
        Unknown = 0,

        [EnumMember]
        Success,

        [EnumMember]
        Warning,

        [EnumMember]
        Failed,

        [EnumMember]
        Skipped
    }
}
