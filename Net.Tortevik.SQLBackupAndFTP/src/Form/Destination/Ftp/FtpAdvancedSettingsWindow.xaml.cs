/*
 * Code-behind for the FTP advanced-settings dialog. The reset link restores defaults on the bound
 * FtpAdvancedSettingsModel, and the OK and Cancel buttons close the dialog with true or false
 * through DialogResult.
 */
using System.Windows;
using Net.Tortevik.PRINORA.Context.Model.Destination.Ftp;

namespace Net.Tortevik.SQLBackupAndFTP.Form.Destination.Ftp
{
    /// <summary>
    /// Interaction logic for FtpAdvancedSettingsWindow.xaml
    /// </summary>
    public partial class FtpAdvancedSettingsWindow
    {
		public FtpAdvancedSettingsWindow()
		{
			InitializeComponent();
		}

		private void ResetToDefault_OnRequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
		{
			// Does nothing when DataContext is not an FtpAdvancedSettingsModel.
			var model = DataContext as FtpAdvancedSettingsModel;
			model?.SetDefault();
		}

		private void OkButton_OnClick(object sender, RoutedEventArgs e)
		{
			DialogResult = true;
		}

		private void CancelButton_OnClick(object sender, RoutedEventArgs e)
		{
			DialogResult = false;
		}
    }
}
