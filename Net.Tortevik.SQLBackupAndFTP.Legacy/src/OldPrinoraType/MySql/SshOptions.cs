/*
 * Holds SSH tunnel settings for a MySQL connection, each as an XML attribute. The string getters
 * turn null into an empty string. The two ports use nullable backing fields, so an unset port
 * reads as a default, while an explicitly stored value, even 0, is returned as stored.
 */
using System;
using System.Xml.Serialization;
using XmlEncryptionAttribute = Net.Tortevik.BackupCore.XSerialization.XmlEncryptionAttribute;


namespace Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType.MySql
{
    public class SshOptions
    {
        private string _sshServer;
        /// <summary>
        /// Null means never assigned. The public setters take a plain ushort, so once a port is set
        /// it cannot return to its default through the property.
        /// </summary>
        private ushort? _sshPort;
        private ushort? _localMappedPort;
        private string _sshUserName;
        private string _sshXmlPassword;

        [XmlAttribute("UseSshTunnel")]
        public bool UseSshTunnel { get; set; }

        [XmlAttribute("SshServer")]
        public string SshServer
        {
            get
            {
                return _sshServer ?? String.Empty;
            }
            set
            {
                _sshServer = value;
            }
        }

        [XmlAttribute("SshPort")]
        public ushort SshPort
        {
            get
            {   
                // An unset port reads as 22; XML writing calls this getter, so the attribute is
                // written as 22 even when it was never assigned.
                return _sshPort ?? 22;
            }
            set 
            { 
                _sshPort = value;
            }
        }

        [XmlAttribute("LocalMappedPort")]
        public ushort LocalMappedPort
        {
            get
            {
                // An unset mapped port reads as 3306, the same number TcpIpServerOptions uses as
                // its default Port.
                return _localMappedPort ?? 3306;
            }
            set
            {
                _localMappedPort = value;
            }
        }

        [XmlAttribute("SshUser")]
        public string SshUserName
        {
            get
            {
                return _sshUserName ?? String.Empty;
            }
            set
            {
                _sshUserName = value;
            }
        }

        [XmlAttribute("SshPassword")]
        [XmlEncryption("SSH Server")]
        public string SshXmlPassword
        {
            get
            {
                return _sshXmlPassword ?? String.Empty;
            }
            set
            {
                _sshXmlPassword = value;
            }
        }
    }
}
