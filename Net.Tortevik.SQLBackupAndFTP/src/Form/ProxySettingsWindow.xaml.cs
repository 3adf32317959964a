/*
 * Edits the application-wide proxy settings in place. The window binds directly to
 * AppModel.Instance.JobCommonSettings.ProxySettings, so binding edits reach that shared object at
 * once. Save persists the values, while Cancel reloads the stored ones. The Test button picks web,
 * FTP or SFTP by tab index, and FTP and SFTP first ask for a test server address and port. Two
 * progress managers, built on load, report the web and FTP test results and are released on close
 * and on unload.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Navigation;
using NLog;
using Net.Tortevik.PRINORA.Context.Model;
using Net.Tortevik.PRINORA.Context.Model.Common;
using Net.Tortevik.PRINORA.Context.Model.Proxy;
using Net.Tortevik.PRINORA.Context.Resources;
using Process = System.Diagnostics.Process;

namespace Net.Tortevik.SQLBackupAndFTP.Form
{
    /// <summary>
    ///     Interaction logic for ProxySettingsWindow.xaml
    /// </summary>
    public partial class ProxySettingsWindow : Window, IDisposable
    {
        /// <summary>
        /// Progress managers for the web and FTP proxy tests. Both stay null if DataContext is not
        /// a ProxyDataModel.
        /// </summary>
        private Net.Tortevik.SQLBackupAndFTP.Form.Tools.AsynсCommandProgressManager _testWebProxyProgressManager;
        private Net.Tortevik.SQLBackupAndFTP.Form.Tools.AsynсCommandProgressManager _testFtpProxyProgressManager;

        public ProxySettingsWindow()
        {
            this.InitializeComponent();
        }

        private void ProxySettingsWindow_OnLoaded(object sender, RoutedEventArgs e)
        {
            // DataContext is the object held by AppModel.Instance, so edits made through bindings
            // land on that shared settings object.
            this.DataContext = AppModel.Instance.JobCommonSettings.ProxySettings;
            // Reloads the stored values each time the window loads, so editing starts from what
            // was last saved.
            AppModel.Instance.JobCommonSettings.ProxySettings.LoadProxySettings.Execute(null);
            ProxyDataModel proxyDataModel = this.DataContext as ProxyDataModel;
            // The as-cast guards the manager setup; with any other DataContext type, no managers
            // are created.
            if (proxyDataModel != null)
            {
                // Web test manager: success shows the success message with "Proxy" inserted, and
                // failure shows the exception message with an empty title.
                this._testWebProxyProgressManager = new Net.Tortevik.SQLBackupAndFTP.Form.Tools.AsynсCommandProgressManager(proxyDataModel.WebProxySettings.TestCommand, this,
                                                                 Resource.Ui_TestConnectionProgressBarHeader,
                                                                 () =>
                                                                 {
                                                                     MessageBox.Show(this, string.Format(Resource.Ui_TestSuccessMessage1, "Proxy"),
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
                                                                 , String.Empty);

                // FtpProxySettings is cast to WebProxyDataModel to reach TestCommand, and the cast
                // throws InvalidCastException if it holds another type. The callbacks match the
                // web manager's.
                this._testFtpProxyProgressManager = new Net.Tortevik.SQLBackupAndFTP.Form.Tools.AsynсCommandProgressManager(((WebProxyDataModel)proxyDataModel.FtpProxySettings).TestCommand, this,
                                                                 Resource.Ui_TestConnectionProgressBarHeader,
                                                                 () =>
                                                                 {
                                                                     MessageBox.Show(this, string.Format(Resource.Ui_TestSuccessMessage1, "Proxy"),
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
                                                                 , String.Empty);

            }
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            this.Dispose(true);
        }

        private void CancelButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Reloads the stored values so edits made in this window are discarded.
            AppModel.Instance.JobCommonSettings.ProxySettings.LoadProxySettings.Execute(null);
            this.Close();
        }
        
        private void TestButton_OnClick(object sender, RoutedEventArgs e)
        {
            ProxyDataModel proxyDataModel = this.DataContext as ProxyDataModel;
            // Tab order decides the protocol: index 0 is web, 1 is FTP, 2 is SFTP. Reordering the
            // tabs in the XAML changes which test runs.
            switch (this.TabControl.SelectedIndex)
            {
                case 0: //web
                {
                    // The web test takes no target, so the parameterless TestArgsModel is passed.
                    proxyDataModel?.WebProxySettings.TestCommand.Execute(new TestArgsModel());
                    break;
                }
                case 1: //FTP
                {
                    // Asks for a test server modally. The test runs only when the form returns
                    // DialogResult true and a model is present, and it gets the address and port
                    // as a KeyValuePair.
                    var enterFtpTestServerForm = new SimpleForm.EnterFtpTestServerForm();
                    enterFtpTestServerForm.ShowDialog();
                    if (enterFtpTestServerForm.DialogResult == true && proxyDataModel != null)
                    {
                        ((WebProxyDataModel)proxyDataModel.FtpProxySettings).TestCommand.Execute(new TestArgsModel(new System.Collections.Generic.KeyValuePair<string, int>(enterFtpTestServerForm.Address, enterFtpTestServerForm.Port)));
                    }

                    break;
                }
                case 2: //SFTP
                {
                    // Same prompt as the FTP case, but the test goes to SFtpProxySettings, which
                    // is also cast to WebProxyDataModel.
                    var enterFtpTestServerForm = new SimpleForm.EnterFtpTestServerForm();
                    enterFtpTestServerForm.ShowDialog();
                    if (enterFtpTestServerForm.DialogResult == true && proxyDataModel != null)
                    {
                        ((WebProxyDataModel)proxyDataModel.SFtpProxySettings).TestCommand.Execute(new TestArgsModel(new System.Collections.Generic.KeyValuePair<string, int>(enterFtpTestServerForm.Address, enterFtpTestServerForm.Port)));
                    }
                    break;
                }
                default:
                    // Any other index, including -1 when no tab is selected, throws
                    // InvalidOperationException.
                    throw new InvalidOperationException("TabControl.SelectedIndex > 2 ");
            }
        }

        private void SaveOnClick(object sender, RoutedEventArgs e)
        {
            // Persists the current values of the shared object before closing.
            AppModel.Instance.JobCommonSettings.ProxySettings.SaveProxySettings.Execute(null);
            this.Close();
        }

        private void ProxySettingsWindow_OnClosed(object sender, EventArgs e)
        {
            // Disposes without null checks, so it relies on the Loaded handler having built both
            // managers.
            this._testWebProxyProgressManager.Dispose();
            this._testFtpProxyProgressManager.Dispose();
        }

        private void AdvancedTextBlock_OnRequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            try
            {
                // Starts whatever the link Uri string resolves to and disposes the returned
                // Process at once; any start failure goes to App.ShowErrorMessage.
                using (Process.Start(e.Uri.ToString()))
                {
                }
            }
            catch (Exception exception)
            {
                App.ShowErrorMessage(exception);
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes and nulls each manager only when disposing is true, so repeat calls from
        /// Unloaded or Dispose() skip managers already released here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this._testWebProxyProgressManager != null)
                {
                    this._testWebProxyProgressManager.Dispose();
                    this._testWebProxyProgressManager = null;
                }
                if (this._testFtpProxyProgressManager != null)
                {
                    this._testFtpProxyProgressManager.Dispose();
                    this._testFtpProxyProgressManager = null;
                }
            }
        }
    }
}
