/*
 * Token element nested in the Dropbox settings. The access token attribute is marked with
 * XmlEncryption, and the token type stays plain text.
 */
using System.Xml.Serialization;
using Net.Tortevik.BackupCore.XSerialization;

namespace Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType.Destination
{
    public class OAuth2Token
    {
        [XmlAttribute("AccessToken")]
        [XmlEncryption("AccessToken")]
        public string AccessToken { get; set; }

        [XmlAttribute("TokenType")]
        public string TokenType { get; set; }
    }
}
