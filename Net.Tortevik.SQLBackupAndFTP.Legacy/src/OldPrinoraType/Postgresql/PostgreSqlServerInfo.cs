/*
 * Connection settings for a PostgreSQL server, stored as XML attributes. The Password attribute
 * fills XmlPassword and is marked with XmlEncryption.
 */
using System.Xml.Serialization;
using Net.Tortevik.BackupCore.XSerialization;

namespace Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType.Postgresql
{
    public class PostgreSqlServerInfo
    {
        [XmlAttribute("Host")]
        public string Host { get; set; }

        /// <summary>
        /// Stored as ushort, so only values from 0 to 65535 fit.
        /// </summary>
        [XmlAttribute("Port")]
        public ushort Port { get; set; }

        [XmlAttribute("User")]
        public string User { get; set; }

        [XmlAttribute("Password")]
        [XmlEncryption("postgreSql Host")]
        public string XmlPassword { get; set; }

        [XmlAttribute("UseSsl")]
        public bool UseSsl { get; set; }

        /// <summary>
        /// Converted for the desktop contract by PostgreSqlExternal.ToDesktop, which throws on
        /// modes it does not list.
        /// </summary>
        [XmlAttribute("SslMode")]
        public PostgreSqlSslMode SslMode { get; set; }
    }
}
