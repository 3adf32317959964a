/*
 * Byte data-contract restore mode: ByDestination is 0 and the default, ByFile is 1.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Restore
{
    [DataContract]
    public enum RestoreOperationType : byte
    {
        [EnumMember]
        ByDestination,

        [EnumMember]
        ByFile,
    }
}
