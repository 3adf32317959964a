/*
 * A MySQL job: the BaseJobInfo fields plus one server block, written as the MySqlServer element.
 */
using System.Xml.Serialization;

namespace Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType.MySql
{
    public class MySqlJobInfo : BaseJobInfo
    {
        [XmlElement("MySqlServer")]
        public MySqlServerInfo SqlServer
        {
            get;
            set;
        }
    }
}
