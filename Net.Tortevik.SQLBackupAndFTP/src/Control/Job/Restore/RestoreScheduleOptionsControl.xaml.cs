/*
 * Opens the folder where a restore job keeps files when the hyperlink is clicked. For a
 * RestoreJobSettingModel DataContext, the handler first raises HyperlinkClicking, then refreshes
 * the folder path, then starts that path with Process.Start. Any failure is logged through NLog
 * and shown by App.ShowErrorMessage instead of propagating.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using Net.Tortevik.PRINORA.Context.Model.Job.Restore;
using NLog;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Job.Restore
{
    /// <summary>
    /// Логика взаимодействия для RestoreScheduleOptionsControl.xaml
    /// </summary>
    public partial class RestoreScheduleOptionsControl : UserControl
    {
        public RestoreScheduleOptionsControl()
        {
            InitializeComponent();
        }

        #region Private methods

        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            Log.Debug( "{0}. Begin. Args: \"{1}\".", nameof(this.Hyperlink_Click), e);
            try
            {
                var job = DataContext as RestoreJobSettingModel;
                if(job != null)
                {
                    // Subscribers run before the path refresh, so they see the old path.
                    this.RaiseHyperlinkClicking(e);

                    job.JobInfo.RestoreJobOptions.ScheduleRestoreOptions.RefreshKeepFilesFolderPathCommand.Execute(null);

                    // Process.Start may return null. In that case using skips disposal; otherwise
                    // it releases the Process handle at once.
                    using(Process.Start(job.JobInfo.RestoreJobOptions.ScheduleRestoreOptions.KeepFilesFolder))
                    {
                        //пусто
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, nameof(this.Hyperlink_Click));
                App.ShowErrorMessage(ex);
            }

            Log.Debug( "{0}. Return.", nameof(this.Hyperlink_Click));
        }

        public event EventHandler<RoutedEventArgs> HyperlinkClicking;

        private void RaiseHyperlinkClicking(RoutedEventArgs e)
        {
            HyperlinkClicking?.Invoke(this, e);
        }

        #endregion

        static NLog.Logger Log => NLog.LogManager.GetCurrentClassLogger();

    }
}
