/*
 * Byte data-contract authentication methods with explicit values 1 and 4; no member is 0, so
 * default(AuthenticationMethod) names neither.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Network
{
    [DataContract]
    public enum AuthenticationMethod : byte
    {
        [EnumMember]
        Password = 0x01,

        [EnumMember]
        PublicKey = 0x04
    }
}
