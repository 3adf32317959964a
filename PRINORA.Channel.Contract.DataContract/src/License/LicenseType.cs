/*
 * Byte data-contract license tiers; values follow declaration order, so Trial is 4 and
 * ProfessionalOneDb, declared after it, is 5.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.License
{
    [DataContract]
    public enum LicenseType : byte
    {
        [EnumMember]
        Free,

        [EnumMember]
        Lite,

        [EnumMember]
        Standard,

        [EnumMember]
        Professional,

        [EnumMember]
        Trial,

        [EnumMember]
        ProfessionalOneDb
    }
}
