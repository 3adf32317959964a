/*
 * Holds phpMyAdmin connection details as the XML attributes Server, User and Password. Each getter
 * turns a null field into an empty string, so a missing attribute or a null assignment reads back
 * as "" rather than null.
 */
using System;
using System.Xml.Serialization;
using XmlEncryptionAttribute = Net.Tortevik.BackupCore.XSerialization.XmlEncryptionAttribute;


namespace Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType.MySql
{
    public class PhpMyAdminServerOptions
    {
        private string _server;
        private string _userName;
        private string _xmlPassword;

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

        /// <summary>
        /// Carries the BackupCore XmlEncryption marker labelled "phpMyAdmin Host"; this class
        /// itself stores and returns the text unchanged.
        /// </summary>
        [XmlAttribute("Password")]
        [XmlEncryption("phpMyAdmin Host")]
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
