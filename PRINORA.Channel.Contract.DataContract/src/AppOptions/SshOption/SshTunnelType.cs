/*
 * Data-contract byte enum naming two SSH tunnel kinds, Rebex as 0 and Putty as 1.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.AppOptions.SshOption
{
    [DataContract]
    public enum SshTunnelType : byte
    {
        [EnumMember]
        Rebex = 0,

        [EnumMember]
        Putty = 1
    }
}
