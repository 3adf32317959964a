/*
 * Code-behind for the update window. It runs the CheckUpdateModel's check command on its first
 * activation after being shown, and again on any DataContext change after that. The update button
 * starts the updater executable in the application base directory, passing an update string
 * fetched from the service. It then asks the service to shut down all application instances. Links
 * in the text open through Process.Start.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Navigation;
using Net.Tortevik.PRINORA.Context.Model;
using Net.Tortevik.PRINORA.Context.Model.CheckUpdate;
using Net.Tortevik.SQLBackupAndFTP.Form.Tools;
using NLog;
using PRINORA.Channel.Contract.Tools;

//-V:UpdateNowOnClick:3010

namespace Net.Tortevik.SQLBackupAndFTP.Form
{
    /// <summary>
    /// Interaction logic for UpdateWindow.xaml
    /// </summary>
    public partial class UpdateWindow
    {
        #region Fields

        /// <summary>
        /// Limits the check to the first activation of each showing, not every refocus; cleared on
        /// Closed.
        /// </summary>
        private bool _shown;

        #endregion

        public UpdateWindow()
        {
            InitializeComponent();
        }

        #region Event handlers

        private void UpdateWindow_OnSourceInitialized(object sender, EventArgs e)
        {
            WindowTools.RemoveIcon(this);
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            // The hard cast throws if DataContext holds another type; a null DataContext skips the
            // check.
            if (!_shown)
            {
                ((CheckUpdateModel)DataContext)?.CheckUpdateCommand.Execute(null);
                _shown = true;
            }
        }

        private void UpdateWindow_OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void UpdateWindow_OnClosed(object sender, EventArgs e)
        {
            _shown = false;
        }

        private void CloseOnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private static void UpdateRun()
        {
            Logger log = Log;
            log.Debug("{0}. Begin.", nameof(UpdateRun));

            try
            {
                string appPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "wyUpdate.exe");
                string urlArgs = AppModel.Instance.AppController.ChannelHandler.RunF(service => service.GetUpdateString());

                log.Debug("{0}. Start update process. AppPath: \"{1}\"; UrlArgs: \"{2}\".", nameof(UpdateRun), appPath, urlArgs);

                using (var process = new Process())
                {
                    // The whole -urlargs=value token is wrapped in quotes, and its value is
                    // escaped so it stays one argument. Disposing the Process only releases the
                    // object, not the started updater.
                    process.StartInfo = new ProcessStartInfo(appPath, "\"-urlargs=" + EscapeArgument(urlArgs) + "\"");
                    process.Start();
                }

                // Reached only after the updater has started; a failure in any earlier step skips
                // this and goes to the error handler.
                AppModel.Instance.AppController.ChannelHandler.RunV(service => service.KillAllApps(true));
            }
            catch (Exception exception)
            {
                log.Error(exception, nameof(UpdateRun));
                App.ShowErrorMessage(exception);
            }

            log.Debug("{0}. Return.", nameof(UpdateRun));
        }

        /// <summary>
        /// Escapes a value to sit inside double quotes on a Windows command line. A run of
        /// backslashes is kept as is unless a quote follows; then it is doubled and one more
        /// backslash escapes the quote. For a\"b, the single backslash becomes three before the
        /// quote, giving a\\\"b.
        /// </summary>
        private static string EscapeArgument(string value)
        {
            var builder = new StringBuilder();
            int backslashes = 0;

            // A null value is treated as empty and yields an empty string.
            foreach (char c in value ?? string.Empty)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }

                builder.Append('\\', c == '"' ? backslashes * 2 + 1 : backslashes);
                builder.Append(c);
                backslashes = 0;
            }

            // Trailing backslashes are doubled because the caller appends a closing quote they
            // would otherwise escape: C:\dir\ becomes C:\dir\\.
            builder.Append('\\', backslashes * 2);
            return builder.ToString();
        }

        private void UpdateNowOnClick(object sender, RoutedEventArgs e) //-V3073
        {
            UpdateRun();
        }

        private void TextOnRequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            string uri = e.Uri?.ToString();

            if (!string.IsNullOrEmpty(uri))
            {
                try
                {
                    using (Process.Start(uri))
                    {
                    }
                }
                catch (Exception exception)
                {
                    App.ShowErrorMessage(exception);
                }
            }
        }

        private void UpdateWindow_OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Before the first activation, OnActivated runs the check, so this only reruns it for
            // a model set later.
            if (_shown)
                (e.NewValue as CheckUpdateModel)?.CheckUpdateCommand.Execute(null);
        }
        #endregion

        private static Logger Log => LogManager.GetCurrentClassLogger();
    }
}
