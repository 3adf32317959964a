/*
 * Describes how to reach a MySQL server by selecting a connection kind and holding option blocks
 * for SQL export, phpMyAdmin and direct TCP/IP access. Each option getter creates a default
 * instance on its first read, so callers never see null. Assigning null only makes the next read
 * build a fresh default.
 */
using System.Xml.Serialization;

namespace Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType.MySql
{
    public class MySqlServerInfo
    {
        private SQLExportOptions _sqlExportOptions;
        private PhpMyAdminServerOptions _phpMyAdminServerOptions;
        private TcpIpServerOptions _tcpIpServerOptions;

        public MySqlServerInfo()
        {
            // This is the kind used when the XML lacks the SqlServerType attribute, because
            // XmlSerializer runs this constructor before it applies attributes.
            SqlServerType = SqlServerType.MySQLTcpIpServer;
        }

        [XmlAttribute("SqlServerType")]
        public SqlServerType SqlServerType{ get; set; }

        [XmlElement("SQLExportOptions")]
        public SQLExportOptions SQLExportOptions
        {
            get { return _sqlExportOptions ?? (_sqlExportOptions = new SQLExportOptions()); }
            set { _sqlExportOptions = value; }
        }

        [XmlElement("PhpMyAdminServerOptions")]
        public PhpMyAdminServerOptions PhpMyAdminServerOptions
        {
            get { return _phpMyAdminServerOptions ?? (_phpMyAdminServerOptions = new PhpMyAdminServerOptions()); }
            set { _phpMyAdminServerOptions = value; }
        }

        [XmlElement("TcpIpServerOptions")]
        public TcpIpServerOptions TcpIpServerOptions
        {
            get { return _tcpIpServerOptions ?? (_tcpIpServerOptions = new TcpIpServerOptions()); }
            set { _tcpIpServerOptions = value; }
        }
    }
}
