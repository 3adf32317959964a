/*
 * Code-behind for remote SQL backup options, expecting a BackupJobSettingsModel as DataContext.
 * The credentials handler delegates to AuthorizationExt.SetupJobAuthorization with this control.
 * The more-options handler edits a clone of the job's RemoteSqlBackupOptionsModel in a modal
 * RemoteSqlAdvancedOptionsWindow1 owned by the enclosing window, and stores the clone in JobInfo
 * only on OK.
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

namespace Net.Tortevik.SQLBackupAndFTP.Control.Job.JobSettingsDetail.Remote
{
    /// <summary>
    /// Логика взаимодействия для RemouteSqlBackupOptionControl.xaml
    /// </summary>
    public partial class RemouteSqlBackupOptionControl : UserControl
    {
        public RemouteSqlBackupOptionControl()
        {
            InitializeComponent();
        }

        private void SysCredentialsOnClick(object sender, RoutedEventArgs e)
        {
            // job is null when DataContext is not a BackupJobSettingsModel; it is passed on
            // unchecked.
            var job = this.DataContext as BackupJobSettingsModel;

            AuthorizationExt.SetupJobAuthorization(job, this);
        }

        private void MoreRemouteSqlOption(object sender, RequestNavigateEventArgs e)
        {
            BackupJobSettingsModel backupJobSettings = this.DataContext as BackupJobSettingsModel;
            JobInfoModel jobInfo = backupJobSettings?.JobInfo;
            // Any null step from DataContext down to BackupOptions throws
            // InvalidOperationException before a window is created.
            var cloneOptions = ((RemoteSqlBackupOptionsModel) jobInfo?.BackupOptions ??
                                throw new InvalidOperationException("Backup options model is null")).Clone() as
                RemoteSqlBackupOptionsModel;

            var window = new RemoteSqlAdvancedOptionsWindow1
            {
                DataContext = cloneOptions,
                Owner = Window.GetWindow(this)
            };
            //если изменить опции нажали ок, то применяем настройки
            if (window.ShowDialog().GetValueOrDefault())
            {
                // Replacing the reference commits all edits at once; cancelling leaves the job's
                // original options.
                jobInfo.BackupOptions = cloneOptions;
            }
        }
    }
}
