/*
 * Minimal FTP settings that carry only an address.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Proxy
{
    [DataContract]
    public class ShortFtpSettingsInfo
    {
        [DataMember]
        public string Address { get; set; }
    }
}
