/*
 * Code-behind for the MySQL backup options of a job whose DataContext is a BackupJobSettingsModel.
 * The credentials button passes that model to AuthorizationExt.SetupJobAuthorization. The
 * more-settings link edits a clone of the job's backup options in a modal window and puts the
 * clone into JobInfo only on OK, so cancelled edits never reach the job.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Net.Tortevik.PRINORA.Context.Model.Job;
using Net.Tortevik.PRINORA.Context.Model.Job.JobInfo;
using Net.Tortevik.PRINORA.Context.Model.Job.JobInfo.BackupOption;
using Net.Tortevik.SQLBackupAndFTP.Control.Job.JobSettingsDetail.Ext;
using Net.Tortevik.SQLBackupAndFTP.Form.BackupAdvancedOption;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Job.JobSettingsDetail.MySql
{
    /// <summary>
    /// Логика взаимодействия для MySqlJobBackupOptionControl.xaml
    /// </summary>
    public partial class MySqlJobBackupOptionControl : UserControl
    {
        public MySqlJobBackupOptionControl()
        {
            InitializeComponent();
        }

        private void SysCredentialsButton_OnClick(object sender, RoutedEventArgs e)
        {
            var job = this.DataContext as BackupJobSettingsModel;

            AuthorizationExt.SetupJobAuthorization(job, this);
        }

        private void MoreSqlSettingsOnClick(object sender, RequestNavigateEventArgs e)
        {
            var window = new MySqlAdvancedOptionsWindow();
            JobInfoModel jobInfo = (this.DataContext as BackupJobSettingsModel)?.JobInfo;
            // The cast binds before ??. A DataContext that is not a job settings model, or that
            // has no options, throws InvalidOperationException; options of another type throw
            // InvalidCastException.
            var cloneOption = ((MySqlBackupOptionsModel) jobInfo?.BackupOptions ??
                               throw new InvalidOperationException("Backup option is null")).Clone() as MySqlBackupOptionsModel;
            window.DataContext = cloneOption;
            window.Owner = Window.GetWindow(this);

            //если изменить опции нажали ок, то применяем настройки
            if (window.ShowDialog().GetValueOrDefault())
            {
                jobInfo.BackupOptions = cloneOption;
            }
        }
    }
}
