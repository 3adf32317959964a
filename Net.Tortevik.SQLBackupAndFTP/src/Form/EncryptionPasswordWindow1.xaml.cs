using System.Windows;
using Net.Tortevik.PRINORA.Context.Model.Security;

namespace Net.Tortevik.SQLBackupAndFTP.Form
{
    /// <summary>
    /// Sets the password a job's backups are encrypted with (JobEncryptionControl): typed twice, taken on OK when
    /// both are the same.
    /// </summary>
    public partial class EncryptionPasswordWindow1
    {
        public EncryptionPasswordWindow1()
        {
            InitializeComponent();
        }

        private void OkButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (DataContext is PasswordSetupModel model)
            {
                model.Password = PasswordBox.Password;
                model.Confirmation = ConfirmationBox.Password;
                if (!model.IsModelValid)
                {
                    MessageBox.Show(this, "The passwords are empty or not the same.", Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
            }

            DialogResult = true;
        }
    }
}
