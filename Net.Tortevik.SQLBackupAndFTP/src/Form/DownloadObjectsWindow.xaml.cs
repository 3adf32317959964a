/*
 * Code-behind for a tool window that, once loaded, runs its DownloadObjectsModel's load command
 * and shows any error from it in a message box. The Error handler is attached on Loaded and
 * removed on Closed, so the model keeps no reference to the window through that event. A link in
 * the window opens the model's temporary folder.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Navigation;
using Net.Tortevik.PRINORA.Context.Model.Common;
using Net.Tortevik.PRINORA.Context.Model.JobDetailLog;
using Net.Tortevik.SQLBackupAndFTP.Form.Tools;
using NLog;

namespace Net.Tortevik.SQLBackupAndFTP.Form
{
    /// <summary>
    /// Interaction logic for DownloadObjectsWindow.xaml
    /// </summary>
    public partial class DownloadObjectsWindow
    {
        public DownloadObjectsWindow()
        {
            InitializeComponent();
        }

        #region Event handlers

        /// <summary>
        /// Runs on SourceInitialized because the native window handle exists by then, and removing
        /// the icon and disabling buttons both need it.
        /// </summary>
        private void DownloadObjectsWindow_OnSourceInitialized(object sender, EventArgs e)
        {
            WindowTools.RemoveIcon(this);
            WindowTools.DisableWindowButton(this, WindowTools.WindowButton.Minimize);
            WindowTools.DisableWindowButton(this, WindowTools.WindowButton.Maximize);
        }

        private void DownloadObjectsWindow_OnLoaded(object sender, RoutedEventArgs e)
        {
            var model = DataContext as DownloadObjectsModel;
            
            if (model != null)
            {
                // Subscribing before Execute lets errors raised by this first run reach the
                // handler.
                model.LoadDownloadObjectsCommand.Error += LoadDownloadObjectsCommand_Error;
                model.LoadDownloadObjectsCommand.Execute(null);
            }
        }

        private void LoadDownloadObjectsCommand_Error(object sender, CommandErrorEventArgs e)
        {
            App.ShowErrorMessage(e.Error);
        }

        private void DownloadObjectsWindow_OnClosed(object sender, EventArgs e)
        {
            var model = DataContext as DownloadObjectsModel;

            if (model != null)
            {
                // The model drops its download listening before the error handler is detached.
                model.DropListneDownloadAction();

                model.LoadDownloadObjectsCommand.Error -= LoadDownloadObjectsCommand_Error;
            }
        }

        private void AdvancedTextBlock_OnRequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            var log = Log;

            log.Debug("{0}. Args: \"{1}\"", nameof(AdvancedTextBlock_OnRequestNavigate), e);

            try
            {
                var model = DataContext as DownloadObjectsModel;
                if (model != null)
                {
                    // The link's own URI is ignored: the model's TempFolderPath goes to
                    // Process.Start, and the returned Process, if any, is disposed at once without
                    // being waited on.
                    using (Process.Start(model.TempFolderPath))
                    {
                    }
                }
            }
            catch (Exception exception)
            {
                log.Error(exception, nameof(AdvancedTextBlock_OnRequestNavigate));
                App.ShowErrorMessage(exception);
            }

            log.Debug("{0}. Return", nameof(AdvancedTextBlock_OnRequestNavigate));
        }
        #endregion

        /// <summary>
        /// A logger is looked up on every access, so methods copy it to a local once.
        /// </summary>
        private static Logger Log => LogManager.GetCurrentClassLogger();
    }
}
