/*
 * SFTP proxy settings, inheriting the FTP and web proxy fields and adding a port range type, a
 * local port and a minimum and maximum port.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Proxy
{
    [DataContract]
    public class SftpProxySettingsInfo : FtpProxySettingsInfo
    {
        [DataMember]
        public PortRangeType PortRangeType { get; set; }

        [DataMember]
        public int LocalPort { get; set; }

        [DataMember]
        public int MinPort { get; set; }

        [DataMember]
        public int MaxPort { get; set; }
    }
}
