/*
 * Data-contract byte enum of FTP connection modes, Active as 0 and Passive as 1.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Destination.Ftp
{
    [DataContract]
    public enum FtpConnectionType : byte
    {
        [EnumMember]
        Active = 0,

        [EnumMember]
        Passive
    }
}
