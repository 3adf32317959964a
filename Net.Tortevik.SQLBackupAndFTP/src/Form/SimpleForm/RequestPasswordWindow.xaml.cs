using System.IO;
using System.Windows;

namespace Net.Tortevik.SQLBackupAndFTP.Form.SimpleForm
{
    /// <summary>Asks for the password of a private key file (FtpSettingsControl's key loading).</summary>
    public partial class RequestPasswordWindow
    {
        public RequestPasswordWindow()
        {
            InitializeComponent();
        }

        /// <summary>False when the user cancels; else the password typed (empty for a key without one).</summary>
        public static bool GetKeyPassword(FrameworkElement owner, FileInfo keyFile, out string password)
        {
            var window = new RequestPasswordWindow { Owner = Window.GetWindow(owner) };
            window.FileTextBlock.Text = keyFile.FullName;
            var ok = window.ShowDialog() == true;
            password = ok ? window.PasswordBox.Password : null;
            return ok;
        }

        private void OkButton_OnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
