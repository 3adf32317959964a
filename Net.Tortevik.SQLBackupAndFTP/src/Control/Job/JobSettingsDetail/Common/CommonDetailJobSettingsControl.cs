using System.Windows.Controls;
using Net.Tortevik.SQLBackupAndFTP.Control.Job.JobDetail;
using Net.Tortevik.SQLBackupAndFTP.Control.Job.JobSettingsDetail.MySql;
using Net.Tortevik.SQLBackupAndFTP.Control.Job.JobSettingsDetail.PhpMyAdmin;
using Net.Tortevik.SQLBackupAndFTP.Control.Job.JobSettingsDetail.PostgreSql;
using Net.Tortevik.SQLBackupAndFTP.Control.Job.JobSettingsDetail.Remote;
using Tortevik.SqlServerMeta;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Job.JobSettingsDetail.Common
{
    /// <summary>
    /// The part of the backup job editor that depends on the kind of server: the options control of that kind
    /// (a local SQL Server has none of its own and shows the common job settings).
    /// </summary>
    public class CommonDetailJobSettingsControl : UserControl
    {
        public CommonDetailJobSettingsControl(ServerType serverType)
        {
            switch (serverType)
            {
                case ServerType.MySqlServer:
                    Content = new MySqlJobBackupOptionControl();
                    break;
                case ServerType.PhpMyAdminServer:
                    Content = new PhpMyAdminOptionControl();
                    break;
                case ServerType.PostgreSql:
                    Content = new PostgreSqlBackupOptionControl();
                    break;
                case ServerType.RemoteSqlServer:
                case ServerType.AzureSqlServer:
                case ServerType.AmazonRdsSqlServer:
                    Content = new RemouteSqlBackupOptionControl();
                    break;
                default:
                    Content = new SqlJobSettingsControl();
                    break;
            }
        }
    }
}
