/*
 * Byte data-contract log-on choice: Service (0, the default) or Custom (1).
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.JobInfo.JobCredentials
{
    [DataContract]
    public enum LogOnType : byte
    {
        [EnumMember]
        Service,

        [EnumMember]
        Custom
    }
}
