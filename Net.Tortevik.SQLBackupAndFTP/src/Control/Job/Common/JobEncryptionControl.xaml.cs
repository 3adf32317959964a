/*
 * Edits the encryption password of an IWithEncryption DataContext through a modal dialog. The
 * dialog works on a PasswordSetupModel seeded with the current password.
 */
using System.Windows;
using System.Windows.Controls;
using Net.Tortevik.PRINORA.Context.Model.Job;
using Net.Tortevik.PRINORA.Context.Model.Security;
using Net.Tortevik.SQLBackupAndFTP.Form;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Job.Common
{
	/// <summary>
	/// Interaction logic for JobEncryptionControl.xaml
	/// </summary>
	public partial class JobEncryptionControl
	{
		public JobEncryptionControl()
		{
			InitializeComponent();
		}

		private void EncryptionSetPasswordClick(object sender, RoutedEventArgs e)
		{
			var withEncryption = (IWithEncryption)DataContext;

			var passwordSetupModel = new PasswordSetupModel(withEncryption.Password);
			var passwordSetupWindow = new EncryptionPasswordWindow1
			{
				DataContext = passwordSetupModel,
				Owner = GetWindow(this)
			};

			// The new password is written back only when the dialog is accepted, so cancelling
			// leaves the old one in place.
			if (passwordSetupWindow.ShowDialog() == true)
			{
				withEncryption.Password = passwordSetupModel.Password;
			}
		}
	}
}
