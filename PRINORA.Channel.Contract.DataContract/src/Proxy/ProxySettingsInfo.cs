/*
 * Groups the web, FTP and SFTP proxy settings into one serialized object.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Proxy
{
    [DataContract]
    public class ProxySettingsInfo
    {
        [DataMember]
        public WebProxySettingsInfo WebProxySettingsInfo { get; set; }

        [DataMember]
        public FtpProxySettingsInfo FtpProxySettingsInfo { get; set; }

        [DataMember]
        public SftpProxySettingsInfo SftpProxySettingsInfo { get; set; }

        /// <summary>
        /// A nullable bool, so the message can carry true, false or no value at all.
        /// </summary>
        [DataMember]
        public bool? Expect100Continue { get; set; }
    }
}
