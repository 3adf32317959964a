using System.Windows;
using Net.Tortevik.PRINORA.Context.Model.Job;
using Net.Tortevik.PRINORA.Context.Model.JobCredentials;
using Net.Tortevik.SQLBackupAndFTP.Form;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Job.JobSettingsDetail.Ext
{
    public static class AuthorizationExt
    {
        /// <summary>
        /// Lets the user set the Windows account the job runs under (a copy in the account window); it is saved
        /// as the job's on OK.
        /// </summary>
        public static void SetupJobAuthorization(BackupJobSettingsModel job, FrameworkElement owner)
        {
            if (job == null)
            {
                return;
            }

            var account = (SystemCredentialsModel)job.SystemCredentials.Clone();
            var window = new SystemCredentialsWindow { Owner = Window.GetWindow(owner), DataContext = account };
            if (window.ShowDialog() == true)
            {
                job.SystemCredentials = account;
                account.SaveJobSystemCredentialsCommand.Execute(job);
            }
        }
    }
}
