/*
 * Byte data-contract email account type: Automatic 0 (the default), GMail 1, Custom 2.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.JobInfo.Email
{
    [DataContract]
    public enum EmailType : byte
    {
        [EnumMember]
        Automatic,

        [EnumMember]
        GMail,

        [EnumMember]
        Custom
    }
}
