using System;
using System.Windows;
using Net.Tortevik.SQLBackupAndFTP.Form.Tools;

namespace Net.Tortevik.SQLBackupAndFTP.Form
{
    /// <summary>
    /// Edits the mail server of a job's e-mails (a copy of its EmailAdvancedSettingsModel; JobNotificationsControl
    /// takes it on OK).
    /// </summary>
    public partial class EmailAdvancedSettingWindow1 : IDisposable
    {
        public EmailAdvancedSettingWindow1()
        {
            InitializeComponent();
        }

        public void Dispose()
        {
            DataContext = null;
        }

        private void EmailAdvancedSettingWindow1_OnSourceInitialized(object sender, EventArgs e)
        {
            WindowTools.RemoveIcon(this);
        }

        private void OkButton_OnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
