/*
 * Web proxy settings sent by data contract, with enable and bypass flags, an address and
 * credentials; the FTP and SFTP proxy settings extend this class.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Proxy
{
    [DataContract]
    public class WebProxySettingsInfo
    {
        [DataMember]
        public bool Enabled { get; set; }

        [DataMember]
        public string Address { get; set; }

        [DataMember]
        public bool UseDefaultCredentials { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public bool Bypass { get; set; }

        /// <summary>
        /// Lists every field but prints only the lengths of UserName and Password, never their
        /// text; a Password of "abc" shows as Password.Length: "3", and a null value shows empty
        /// quotes.
        /// </summary>
        public override string ToString()
        {
            return $"{nameof(Enabled)}: \"{Enabled}\"; " +
                   $"{nameof(Address)}: \"{Address}\"; " +
                   $"{nameof(UseDefaultCredentials)}: \"{UseDefaultCredentials}\"; " +
                   $"{nameof(UserName)}.Length: \"{UserName?.Length}\"; " +
                   $"{nameof(Password)}.Length: \"{Password?.Length}\"; " +
                   $"{nameof(Bypass)}: \"{Bypass}\"";
        }
    }
}
