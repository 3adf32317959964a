using System.Windows;

namespace Net.Tortevik.SQLBackupAndFTP.Form.SimpleForm
{
    /// <summary>Asks for the FTP or SFTP server that a proxy test goes to (ProxySettingsWindow).</summary>
    public partial class EnterFtpTestServerForm
    {
        public EnterFtpTestServerForm()
        {
            InitializeComponent();
        }

        public string Address => AddressTextBox.Text.Trim();

        public int Port => int.TryParse(PortTextBox.Text, out var port) ? port : 0;

        private void OkButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(Address) || Port <= 0 || Port > 65535)
            {
                MessageBox.Show(this, "Enter the server's address and a port from 1 to 65535.", Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            DialogResult = true;
        }
    }
}
