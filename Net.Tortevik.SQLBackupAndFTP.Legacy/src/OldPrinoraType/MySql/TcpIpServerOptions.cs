/*
 * Holds direct TCP/IP connection details for a MySQL server, plus a nested SshOptions block for
 * tunnelling. Server, UserName and XmlPassword read null as an empty string. The SshOptions getter
 * creates a default block on its first read, so it is never null. Port is a plain property that
 * the constructor sets to 3306.
 */
using System;
using System.Xml.Serialization;
using XmlEncryptionAttribute = Net.Tortevik.BackupCore.XSerialization.XmlEncryptionAttribute;

namespace Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType.MySql
{
    public class TcpIpServerOptions
    {
        private SshOptions _sshOptions;
        private string _server;
        private string _userName;
        private string _xmlPassword;

        public TcpIpServerOptions()
        {
            // Applied before XmlSerializer reads attributes, so 3306 survives when the Port
            // attribute is missing, while an attribute value of 0 replaces it with 0.
            Port = 3306;
        }

        [XmlElement("SshOptions")]
        public SshOptions SshOptions
        {
            get
            {
                if (_sshOptions == null)
                    _sshOptions = new SshOptions();
                return _sshOptions;
            }
            set
            {
                _sshOptions = value;
            }
        }

        [XmlAttribute("Server")]
        public string Server
        {
            get
            {
                return _server ?? String.Empty;
            }
            set
            {
                _server = value;
            }
        }

        [XmlAttribute("Port")]
        public ushort Port { get; set; }

        [XmlAttribute("User")]
        public string UserName
        {
            get
            {
                return _userName ?? String.Empty;
            }
            set
            {
                _userName = value;
            }
        }

        [XmlAttribute("Password")]
        [XmlEncryption("MySQL Host")]
        public string XmlPassword
        {
            get
            {
                return _xmlPassword ?? String.Empty;
            }
            set
            {
                _xmlPassword = value;
            }
        }
    }
}
