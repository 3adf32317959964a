/*
 * Legacy Dropbox destination settings. They hold an access token and secret as attributes plus an
 * optional nested OAuth2 token element. Of the two attributes, only AccessSecret is marked with
 * XmlEncryption.
 */
using System.Xml.Serialization;
using Net.Tortevik.BackupCore.XSerialization;

namespace Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType.Destination
{
    public class DropboxDestinationConfiguration : DestinationConfigurationBase
    {
        public const string MetaKey = "Dropbox";

        [XmlAttribute("AccessToken")]
        public string AccessToken { get; set; }

        [XmlAttribute("AccessSecret")]
        [XmlEncryption("AccessSecret")]
        public string AccessSecret { get; set; }

        [XmlElement("Auth2Token")]
        public OAuth2Token Auth2Token { get; set; }
    }
}
