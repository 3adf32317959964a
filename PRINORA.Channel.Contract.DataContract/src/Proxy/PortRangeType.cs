/*
 * Byte data-contract way to give ports: Single 0 (the default), Range 1, or Any 2.
 */
using System;
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Proxy
{
    [DataContract]
    public enum PortRangeType : byte
    {
        [EnumMember]
        Single,

        [EnumMember]
        Range,

        [EnumMember]
        Any,

    }
}
