/*
 * A job of the Sql kind: BaseJobInfo plus one server block, written as the SqlServer element; the
 * property is virtual.
 */
using System.Xml.Serialization;

namespace Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType.Sql
{
    public class SqlJobInfo : BaseJobInfo
    {
        [XmlElement("SqlServer")]
        public virtual SqlServerInfo SqlServer
        {
            get;
            set;
        }
    }
}
