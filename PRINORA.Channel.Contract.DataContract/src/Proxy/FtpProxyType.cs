/*
 * Byte enum of FTP proxy kinds: None is explicitly 0, then SOCKS, HTTP CONNECT and FTP-command
 * styles count up to FtpDoubleLogin at 8.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Proxy
{
    public enum FtpProxyType : byte
    {
        [EnumMember]
        None = 0,

        [EnumMember]
        Socks4,

        [EnumMember]
        Socks4a,

        [EnumMember]
        Socks5,

        [EnumMember]
        HttpConnect,

        [EnumMember]
        FtpSite,

        [EnumMember]
        FtpUser,

        [EnumMember]
        FtpOpen,

        [EnumMember]
        FtpDoubleLogin
    }
}
