/*
 * Serializable states of one object during a restore, stored as a byte; Pending is value 0 and so
 * the default.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Enum
{
    [DataContract]
    public enum RestoreObjectState : byte
    {
        [EnumMember] Pending,
        [EnumMember] Skipped,
        [EnumMember] Restored,
        [EnumMember] Failed
    }
}
