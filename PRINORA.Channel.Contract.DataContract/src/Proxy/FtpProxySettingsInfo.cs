/*
 * FTP proxy settings, reusing every web proxy field and adding the FTP proxy type and a port.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Proxy
{
    [DataContract]
    public class FtpProxySettingsInfo : WebProxySettingsInfo
    {
        [DataMember]
        public FtpProxyType FtpProxyType { get; set; }

        [DataMember]
        public int Port { get; set; }
    }
}
