/*
 * Shows the detail log of one backup run, taken from a JobLogDetailsBaseModel DataContext, and
 * keeps it current while the job runs. On load it fetches the log and first page on a background
 * task. If the job is executing, it subscribes to the jobs controller's backup and status events
 * and removes them on unload; each event reloads the whole log or only the new entries, under a
 * shared lock. Separately, the model's JobStatus is watched through weak event managers, and while
 * a run is executing the list's item collection is hooked so the view follows new rows when the
 * user is already at the bottom. Buttons open download and restore windows per backup id through
 * static window managers, export the log to a text file and copy selected rows to the clipboard.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;
using Microsoft.Win32;
using NLog;
using Net.Tortevik.PRINORA.Context.Model;
using Net.Tortevik.PRINORA.Context.Model.Job;
using Net.Tortevik.PRINORA.Context.Model.JobDetailLog;
using Net.Tortevik.PRINORA.Context.Model.JobDetailLog.JobLog;
using Net.Tortevik.PRINORA.Context.Model.Tools.Pagination;
using Net.Tortevik.PRINORA.Context.Resources;
using Net.Tortevik.SqlBak.Tools.Files;
using Net.Tortevik.SQLBackupAndFTP.Control.Common;
using Net.Tortevik.PRINORA.Context.Model.Job.Controllers;
using Net.Tortevik.SQLBackupAndFTP.Form;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Job
{
    /// <summary>Логирование задачи в заданные элементы управления.</summary>
    public partial class BackupJobLogControl : UserControl
    {
        /// <summary>
        /// Set only when load found an executing job and attached the controller handlers; unload
        /// uses it to decide whether to detach them.
        /// </summary>
        private bool _isCallbackSubscribed;
        /// <summary>
        /// Static, so every instance of this control, and JobExecLogItemsControl through the public
        /// property, opens restore windows through one manager, passing the backup id.
        /// </summary>
        private static WindowManager<RestoreObjectsWindow> _restoreWindowsController;
        private static WindowManager<DownloadObjectsWindow> _downloadWindowsController;
        /// <summary>
        /// Guards StartAutoScrolling and StopAutoScrolling so the collection handler is added at
        /// most once and removed only if it was added.
        /// </summary>
        private bool _isAutoScrolling;

        /// <summary>
        /// Serialises the full and delta log loads, which run on thread-pool tasks, so the model's
        /// load commands never execute at the same time from this control.
        /// </summary>
        private readonly object _syncRoot;

        public BackupJobLogControl()
        {
            _syncRoot = new object();
            InitializeComponent();
        }

        /// <summary>
        /// Raised for status changes of any job. The DataContext is read on the UI thread through
        /// BeginInvoke, and only when the event's JobId matches the shown model is the full log
        /// reloaded on a background task.
        /// </summary>
        private void OnUpdatedJobStatus(object sender, JobRoutedEventArgs e)
        {
            Dispatcher.BeginInvoke(
                new Action(
                    () =>
                        {
                            var jobLogDetailes = DataContext as JobLogDetailsBaseModel;
                            if (e.JobId == jobLogDetailes?.JobId)
                            {
                                var task = Task.Factory.StartNew(
                                    () =>
                                        {
                                            lock (_syncRoot)
                                            {
                                                jobLogDetailes.LoadJobDetailLogCommand.Execute(null);
                                            }
                                        });

                                // OnlyOnFaulted makes the continuation run only when the load
                                // threw; t.Exception is then the AggregateException wrapping the
                                // command's error.
                                task.ContinueWith(
                                    t =>
                                        {
                                            if (t.Exception != null)
                                            {
                                                App.ShowErrorMessage(t.Exception);
                                            }
                                        },
                                    TaskContinuationOptions.OnlyOnFaulted);
                            }
                        }));
        }

        /// <summary>
        /// Handles backup updates for any run. The synchronous Invoke reads the model on the UI
        /// thread, and the BackupId comparison drops updates for other runs. The model is passed as
        /// task state, and the delta command loads only entries added since the last load.
        /// </summary>
        private void OnUpdatedJobLogDetailes(object sender, BackupRoutedEventArgs e)
        {
            bool needScrool = false;
            Dispatcher.Invoke(
                new Action(
                    () =>
                    {
                        var jobLogDetailes = this.DataContext as JobLogDetailsBaseModel;
                        if (jobLogDetailes != null && e.BackupId == jobLogDetailes.BackupId)
                        {
                            var task = Task.Factory.StartNew(
                                x =>
                                {
                                    lock (_syncRoot)
                                    {
                                        var data = x as JobLogDetailsBaseModel;
                                        if (data != null)
                                        {
                                            data.LoadDeltaJobDetailLogCommand.Execute(null);
                                            needScrool = data.PaginationItems.IsLastPage();
                                        }
                                    }
                                },
                                jobLogDetailes);

                            task.ContinueWith(
                                t =>
                                    {
                                        if (t.Exception != null)
                                        {
                                            App.ShowErrorMessage(t.Exception);
                                        }
                                    },
                                TaskContinuationOptions.OnlyOnFaulted);
                        }
                    }));
        }

        private void LogItemTextBox_OnRequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            App.OpenPage(e.Uri, Links.UtmJobLogWebLog);
        }

        /// <summary>
        /// Skipped in the designer. Order matters: the log is loaded before the page list is built
        /// and the first page selected. Subscription happens on the background thread and only for
        /// an executing job, so a run that is merely scheduled at load time gets no controller
        /// updates here.
        /// </summary>
        private void BackupJobLogControl_OnLoaded(object sender, RoutedEventArgs e)
        {
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                if (DataContext is JobLogDetailsBaseModel jobLogDetailes)
                {
                    var task = Task.Factory.StartNew(() =>
                    {
                        jobLogDetailes.LoadJobDetailLogCommand.Execute(null);
                        jobLogDetailes.PaginationItems.LoadPagesCommand.Execute(null);
                        jobLogDetailes.PaginationItems.FirstPageCommand.Execute(null);

                        if (jobLogDetailes.JobStatus?.Value == JobRunStatus.Executing)
                        {
                            _isCallbackSubscribed = true;
                            var jobsController = AppModel.Instance.AppController.JobsController;
                            jobsController.BackupUpdated += OnUpdatedJobLogDetailes;
                            jobsController.JobStatusUpdated += OnUpdatedJobStatus;
                        }
                    });

                    task.ContinueWith(
                        t =>
                        {
                            if (t.Exception != null)
                            {
                                App.ShowErrorMessage(t.Exception);
                            }
                        },
                        TaskContinuationOptions.OnlyOnFaulted);
                }
            }
        }

        /// <summary>
        /// Detaches only when load attached the handlers, so the jobs controller stops calling into
        /// a control that is no longer shown.
        /// </summary>
        private void BackupJobLogControl_OnUnloaded(object sender, RoutedEventArgs e)
        {
            if (!DesignerProperties.GetIsInDesignMode(this) && _isCallbackSubscribed)
            {
                var jobsController = AppModel.Instance.AppController.JobsController;
                jobsController.BackupUpdated -= OnUpdatedJobLogDetailes;
                jobsController.JobStatusUpdated -= OnUpdatedJobStatus;
            }
        }

        /// <summary>
        /// The factory builds a download window owned by this control's window only if the manager
        /// calls it; the shown backup id identifies the window.
        /// </summary>
        private void DownloadButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.DataContext is JobLogDetailsBaseModel jobLogDetailes)
            {
                BackupJobLogControl.DownloadWindowsController.OpenWindow(jobLogDetailes.BackupId,
                    () => new DownloadObjectsWindow
                    {
                        Owner = Window.GetWindow(this),
                        DataContext = new DownloadObjectsModel(jobLogDetailes.BackupId)
                    }
                );
            }
        }

        /// <summary>
        /// Same flow as download, for the restore window of the shown backup.
        /// </summary>
        private void RestoreButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.DataContext is JobLogDetailsBaseModel jobLogDetailes)
            {
                BackupJobLogControl.RestoreWindowsController.OpenWindow(jobLogDetailes.BackupId,
                    () => new RestoreObjectsWindow
                    {
                        Owner = Window.GetWindow(this),
                        DataContext = new RestoreObjectsModel(jobLogDetailes.BackupId)
                    }
            );
            }
        }

        /// <summary>
        /// Created on first access and, being static, shared by all instances of both job controls.
        /// </summary>
        public static WindowManager<RestoreObjectsWindow> RestoreWindowsController =>
            _restoreWindowsController ?? (_restoreWindowsController = new WindowManager<RestoreObjectsWindow>());

        public static WindowManager<DownloadObjectsWindow> DownloadWindowsController =>
            _downloadWindowsController ?? (_downloadWindowsController = new WindowManager<DownloadObjectsWindow>());

        /// <summary>
        /// Works only when the model has a start time, because the suggested file name joins the
        /// job name with the start time in the culture's short date and time ("g") format, cleaned
        /// by FileUtil.CorrectFileName. Errors from the dialog or the export are logged and shown
        /// instead of propagating.
        /// </summary>
        private void ExportButtonOnClick(object sender, RoutedEventArgs e)
        {
            Log.Debug("{0}. Begin. Args: \"{1}\".", nameof(ExportButtonOnClick), e);
            try
            {
                if (this.DataContext is JobLogDetailsBaseModel jobLogDetailes)
                {
                    if (jobLogDetailes.StartTime.HasValue)
                    {
                        var saveFileDialog = new SaveFileDialog
                        {
                            Filter = "Text file (*.txt)|*.txt",
                            FileName = FileUtil.CorrectFileName($"{jobLogDetailes.JobName} {jobLogDetailes.StartTime.Value:g}")
                        };

                        // True only when the user confirms a file name; cancelling leaves nothing
                        // exported.
                        if (saveFileDialog.ShowDialog(Window.GetWindow(this)).Value)
                        {
                            jobLogDetailes.ExportBackupLogToFileCommand.Execute(saveFileDialog.FileName);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Log.Error(exception, nameof(ExportButtonOnClick));
                App.ShowErrorMessage(exception);
            }

            Log.Debug("{0}. Return.", nameof(ExportButtonOnClick));
        }

        /// <summary>
        /// Each selected row becomes "time TAB [type name] TAB message", and rows are joined with
        /// newlines; the clipboard is left untouched when nothing is selected. Cast assumes every
        /// selected item is a JobLogDetailsItemModel.
        /// </summary>
        private void LogItemCopyCommandBinding_OnExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var selectedItems = LogItemsListView.SelectedItems.Cast<JobLogDetailsItemModel>();
            var textToCopy = new StringBuilder();
            foreach (var logItem in selectedItems)
            {
                // The separator goes before every row but the first, so the text has no trailing
                // newline.
                if (textToCopy.Length > 0)
                {
                    textToCopy.Append(Environment.NewLine);
                }

                textToCopy.AppendFormat("{0}\t[{1}]\t{2}", logItem.TimeStamp, logItem.MessageType.Name, logItem.Message);
            }

            if (textToCopy.Length > 0)
            {
                Clipboard.SetText(textToCopy.ToString());
            }
        }

        /// <summary>
        /// Copy is always enabled; with no selection Executed simply does nothing.
        /// </summary>
        private void LogIgemCopyCommandBinding_OnCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// The logger is looked up on each access rather than stored.
        /// </summary>
        private static NLog.Logger Log => NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Moves the weak JobStatus subscription from the old model to the new one. A new model is
        /// watched only while executing or scheduled, so a scheduled run starts auto-scrolling once
        /// it becomes executing; a DataContext that is not a log model stops auto-scrolling.
        /// </summary>
        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue is JobLogDetailsBaseModel jobLogData)
            {
                PropertyChangedEventManager.RemoveHandler(jobLogData, JobLogDetailsBaseModel_PropertyChanged, "JobStatus");
            }

            if (e.NewValue is JobLogDetailsBaseModel data)
            {
                if (data.JobStatus == JobRunStatus.Executing || data.JobStatus == JobRunStatus.Scheduled)
                {
                    if (data.JobStatus == JobRunStatus.Executing)
                    {
                        StartAutoScrolling();
                    }

                    PropertyChangedEventManager.AddHandler(data, JobLogDetailsBaseModel_PropertyChanged, "JobStatus");
                }
            }
            else
            {
                StopAutoScrolling();
            }
        }

        /// <summary>
        /// Auto-scrolling is on while the status is Executing and turned off for any other status,
        /// such as when the run ends.
        /// </summary>
        private void JobLogDetailsBaseModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "JobStatus")
            {
                if ((sender as JobLogDetailsBaseModel).JobStatus == JobRunStatus.Executing)
                {
                    StartAutoScrolling();
                }
                else
                {
                    StopAutoScrolling();
                }
            }
        }

        /// <summary>
        /// Fires on every change of the list's items while auto-scrolling. At the bottom
        /// (VerticalOffset equals ScrollableHeight, also when nothing can scroll) the delta command
        /// is told to follow the last page only if it is shown, and ScrollToEnd is queued so it
        /// runs after the new rows are laid out. Otherwise following stops, so a user reading older
        /// entries is not moved.
        /// </summary>
        private void LogItems_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            var scrollViewer = VisualTreeUtils.GetChildOfType<ScrollViewer>(LogItemsListView);
            var data = this.DataContext as JobLogDetailsBaseModel;
            if (scrollViewer != null && scrollViewer.VerticalOffset == scrollViewer.ScrollableHeight)
            {
                // нужна прокрутка в последнюю страницу
                data.LoadDeltaJobDetailLogCommand.ScrollToLastPage = data.PaginationItems.IsLastPage();
                Dispatcher.BeginInvoke(
                    new Action<ScrollViewer>(
                    (sw) =>
                    {
                        sw.ScrollToEnd();
                    }),
                    scrollViewer);
            }
            else
            {
                data.LoadDeltaJobDetailLogCommand.ScrollToLastPage = false;
            }
        }

        private void StartAutoScrolling()
        {
            if (!_isAutoScrolling)
            {
                // The weak event manager keeps the Items collection from holding this control
                // alive.
                System.Collections.Specialized.CollectionChangedEventManager.AddHandler(LogItemsListView.Items, LogItems_CollectionChanged);
                _isAutoScrolling = true;
            }
        }

        private void StopAutoScrolling()
        {
            if (_isAutoScrolling)
            {
                _isAutoScrolling = false;
                System.Collections.Specialized.CollectionChangedEventManager.RemoveHandler(LogItemsListView.Items, LogItems_CollectionChanged);
            }
        }
    }
}
