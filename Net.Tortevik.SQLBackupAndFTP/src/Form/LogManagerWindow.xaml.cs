/*
 * Shows and edits the advanced-log settings through an AdvancedLogManagerModel that the window
 * creates for itself on load. The model is loaded before it becomes the DataContext. A progress
 * manager wraps the send-log command; it is released on Closed and again through the Dispose path
 * on Unloaded. A hyperlink opens the log file's folder in Explorer, and each selection change
 * saves the settings at once.
 */
using System;
using System.IO;
using System.Windows;
using NLog;
using Net.Tortevik.PRINORA.Context.Model.AdvancedLog;
using Net.Tortevik.PRINORA.Context.Model.Common;
using Net.Tortevik.PRINORA.Context.Resources;

namespace Net.Tortevik.SQLBackupAndFTP.Form
{
    /// <summary>
    ///     Interaction logic for LogManagerWindow.xaml
    /// </summary>
    public partial class LogManagerWindow : Window, IDisposable
    {
        /// <summary>
        /// Null until the Loaded handler runs, and null again after Dispose(bool).
        /// </summary>
        private Net.Tortevik.SQLBackupAndFTP.Form.Tools.AsynсCommandProgressManager _testProgressManager;

        public LogManagerWindow()
        {
            this.InitializeComponent();
        }

        private void LogManagerWindow_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Loads the model before assigning it, so bindings first read the loaded values rather
            // than a fresh model's defaults.
            AdvancedLogManagerModel model = new AdvancedLogManagerModel();
            model.LoadAdvancedLogCommand.Execute(null);
            this.DataContext = model;

            // Its first callback reports success in an information box titled with the window
            // title; its second shows the exception message in an error box with an empty title.
            this._testProgressManager = new Tools.AsynсCommandProgressManager(model.SendLogToDeveloperCommand, this, this.Title,
                                                            () =>
                                                            {
                                                                MessageBox.Show(this, Resource.Ui_SuccessLabel,
                                                                                this.Title,
                                                                                MessageBoxButton.OK, MessageBoxImage.Information);
                                                            }, exception =>
                                                            {
                                                                MessageBox.Show(this,
                                                                                exception.
                                                                                    Message,
                                                                                string.Empty,
                                                                                MessageBoxButton.OK, MessageBoxImage.Error);
                                                            }
                                                            , Resource.Ui_SendLogToDevelopers);
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            this.Dispose(true);
        }

        private void Hyperlink_OnRequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            AdvancedLogManagerModel model = this.DataContext as AdvancedLogManagerModel;
            // Does nothing when there is no model or the log path is null or empty.
            if (model != null && !string.IsNullOrEmpty(model.PathOfLog))
            {
                try
                {
                    // FileInfo can throw on a malformed path; the catch below routes any exception
                    // in this block to App.ShowErrorMessage.
                    FileInfo fileInfo = new FileInfo(model.PathOfLog);
                    DirectoryInfo parentDirectory = fileInfo.Directory;
                    if (parentDirectory != null)
                    {
                        // Starts Explorer through the shell on the log's parent folder, using the
                        // runas verb, which asks Windows to run it elevated.
                        System.Diagnostics.Process proc = new System.Diagnostics.Process();
                        proc.StartInfo.FileName = "explorer";
                        proc.StartInfo.UseShellExecute = true;
                        proc.StartInfo.Verb = "runas";
                        proc.StartInfo.Arguments = parentDirectory.FullName;

                        // Disposing the Process object only releases its handle; the Explorer
                        // window it started stays open.
                        using (proc)
                        {
                            proc.Start();
                        }
                    }
                    else
                    {
                        // Reached when FileInfo reports no parent directory for the log path.
                        MessageBox.Show(Window.GetWindow(this), Resource.Ui_DirectoryNotFound,
                               this.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                    }

                }
                catch (Exception exception)
                {
                    App.ShowErrorMessage(exception);
                }
            }
        }

        private void LogManagerWindow_OnClosed(object sender, EventArgs e)
        {
            // ?. covers a window that closed before the Loaded handler built the manager.
            this._testProgressManager?.Dispose();
        }

        private void SendLogToDevelopers(object sender, RoutedEventArgs e)
        {
            (this.DataContext as AdvancedLogManagerModel)?.SendLogToDeveloperCommand.Execute(new TestArgsModel());
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this._testProgressManager != null)
                {
                    this._testProgressManager.Dispose();
                    this._testProgressManager = null;
                }
            }
        }

        /// <summary>
        /// Every selection change saves the settings straight away through SaveAdvancedLogInfo.
        /// </summary>
        private void Selector_OnSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            (DataContext as AdvancedLogManagerModel)?.SaveAdvancedLogInfo.Execute(null);
        }
    }
}
