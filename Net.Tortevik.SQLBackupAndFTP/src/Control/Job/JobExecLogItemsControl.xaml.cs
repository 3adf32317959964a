/*
 * Lists a job's past runs and, for each row, opens the detailed log, download or restore window of
 * that run. Buttons read the row's JobExecLogItemModel from their DataContext and pass its ExecId
 * as the backup id. Log windows go through this class's static manager, while download and restore
 * share BackupJobLogControl's managers. A checkbox in each row toggles its context menu, and
 * closing the menu unchecks it so both stay in step.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Net.Tortevik.PRINORA.Context.Model.Job;
using Net.Tortevik.PRINORA.Context.Model.JobDetailLog.JobLog;
using Net.Tortevik.SQLBackupAndFTP.Control.Common;
using Net.Tortevik.SQLBackupAndFTP.Form;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Job
{
    /// <summary>
    /// Список записей истории выполнения одной задачи.
    /// </summary>
    public partial class JobExecLogItemsControl : UserControl
    {
        /// <summary>
        /// Static and created on first access through JobLog, so all instances open log windows
        /// through one manager.
        /// </summary>
        private static WindowManager<JobLogWindow> _jobLog;

        public JobExecLogItemsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The window gets the prepared model directly and no owner; it is built only if the
        /// manager calls the factory.
        /// </summary>
        private void ShowJobExecLogWindow(JobLogDetailsBaseModel model)
        {
            JobLog.OpenWindow(model.BackupId,
                () => new JobLogWindow(model));
        }

        private void ShowJobExecDownloadWindow(long backupId)
        {
            BackupJobLogControl.DownloadWindowsController.OpenWindow(backupId,
                    () => new DownloadObjectsWindow
                    {
                        Owner = Window.GetWindow(this),
                        DataContext = new Net.Tortevik.PRINORA.Context.Model.JobDetailLog.DownloadObjectsModel(backupId)
                    }
                );
        }

        private void ShowJobExecRestoreWindow(long backupId)
        {
            BackupJobLogControl.RestoreWindowsController.OpenWindow(backupId,
                    () => new RestoreObjectsWindow
                    {
                        Owner = Window.GetWindow(this),
                        DataContext = new Net.Tortevik.PRINORA.Context.Model.JobDetailLog.RestoreObjectsModel(backupId)
                    }
                );
        }

        private void JobLogItemButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (((FrameworkElement) sender).DataContext is JobExecLogItemModel jobExecLog)
            {
                // Builds a detail model for this job and run; the model's BackupId then identifies
                // the log window.
                var model = JobLogDetailsBaseModel.CreateInstanse(jobExecLog.JobId, jobExecLog.ExecId);
                ShowJobExecLogWindow(model);
            }
        }

        private void DownloadItemButton_OnClick(object sender, RoutedEventArgs e)
        {
            var jobExecLog = (sender as FrameworkElement)?.DataContext as JobExecLogItemModel;

            // The row's ExecId serves as the backup id of the download window.
            ShowJobExecDownloadWindow(jobExecLog.ExecId);
        }

        private void RestoreItemButton_OnClick(object sender, RoutedEventArgs e)
        {
            var jobExecLog = (sender as FrameworkElement)?.DataContext as JobExecLogItemModel;

            ShowJobExecRestoreWindow(jobExecLog.ExecId);
        }

        public static WindowManager<JobLogWindow> JobLog =>
            _jobLog ?? (_jobLog = new WindowManager<JobLogWindow>());

        /// <summary>
        /// When checked, the menu is anchored below the checkbox and takes the row's DataContext so
        /// its items act on the same run; its open state then follows IsChecked, so unchecking
        /// closes it.
        /// </summary>
        private void LogItemMoreButton_OnClick(object sender, RoutedEventArgs e)
        {
            // установка места открытия для контекстного меню
            var toggleButton = sender as CheckBox;
            if (toggleButton.ContextMenu != null)
            {
                if (toggleButton.IsChecked.GetValueOrDefault())
                {
                    toggleButton.ContextMenu.PlacementTarget = toggleButton;
                    toggleButton.ContextMenu.Placement = PlacementMode.Bottom;
                    toggleButton.ContextMenu.DataContext = toggleButton.DataContext;
                }
                toggleButton.ContextMenu.IsOpen = toggleButton.IsChecked.GetValueOrDefault();
            }
        }

        private void LogItemContextMenu_OnClosed(object sender, RoutedEventArgs e)
        {
            // обнуляем состояние выделения кнопки
            var menu = sender as ContextMenu;
            // The menu can also close by a click elsewhere; unchecking the box here lets the next
            // click open it again instead of only unchecking.
            if (menu.PlacementTarget is CheckBox target)
            {
                target.IsChecked = false;
            }
        }
    }
}
