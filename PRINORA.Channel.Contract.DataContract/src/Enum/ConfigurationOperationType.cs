/*
 * Data-contract byte enum telling whether a configuration operation exports (0) or imports (1).
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Enum
{
    [DataContract]
    public enum ConfigurationOperationType : byte
    {
        [EnumMember]
        Export = 0,

        [EnumMember]
        Import = 1
    }
}
