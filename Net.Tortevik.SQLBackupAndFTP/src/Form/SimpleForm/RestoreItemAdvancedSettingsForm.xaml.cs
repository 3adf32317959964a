using System.Windows;

namespace Net.Tortevik.SQLBackupAndFTP.Form.SimpleForm
{
    /// <summary>The name a restored object gets (a copy of a restore item; its caller takes it on OK).</summary>
    public partial class RestoreItemAdvancedSettingsForm
    {
        public RestoreItemAdvancedSettingsForm()
        {
            InitializeComponent();
        }

        private void OkButton_OnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
