/*
 * Legacy PostgreSQL job that extends BaseJobInfo with a SqlServer connection element and a
 * BackupOptions element. The BackupOptions type is declared for the XSerialization layer.
 */
using System.Xml.Serialization;
using Net.Tortevik.BackupCore.XSerialization;

namespace Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType.Postgresql
{
    public class PostgreSqlJobInfo : BaseJobInfo
    {
        [XmlElement("SqlServer")]
        public PostgreSqlServerInfo SqlServer { get; set; }

        [XmlElement("BackupOptions")]
        [XmlDataType(typeof(PostgreSqlBackupOptions))]
        public PostgreSqlBackupOptions PostgreSqlBackupOptions { get; set; }
    }
}
