/*
 * Data-contract byte enum of file-transfer protocols, Ftp, FtpsI, FtpsE and Sftp, numbered 0 to 3.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Destination.Ftp
{
    [DataContract]
    public enum FtpProtocol : byte
    {
        [EnumMember]
        Ftp = 0,

        [EnumMember]
        FtpsI = 1,

        [EnumMember]
        FtpsE = 2,

        [EnumMember]
        Sftp = 3
    }
}
