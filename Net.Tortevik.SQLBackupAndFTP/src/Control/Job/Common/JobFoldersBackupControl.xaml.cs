/*
 * WPF code-behind that edits the folder list of an IWithFoldersBackup DataContext. Enabling folder
 * backup seeds one blank row, and disabling it prunes blank rows. Rows get their path from a
 * folder browser and can be removed. Advanced settings are edited on a clone that replaces
 * FolderItems only when the dialog is accepted.
 */
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Net.Tortevik.PRINORA.Context.Model.Job;
using Net.Tortevik.PRINORA.Context.Model.Job.JobInfo.Folder;
using Net.Tortevik.PRINORA.Context.Resources;
using Net.Tortevik.SQLBackupAndFTP.Form;
using Net.Tortevik.SQLBackupAndFTP.Form.Tools;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Job.Common
{
	/// <summary>
	/// Interaction logic for JobFoldersBackupControl.xaml
	/// </summary>
	public partial class JobFoldersBackupControl
	{
		public JobFoldersBackupControl()
		{
			InitializeComponent();
		}

		private void FolderBackupEnabledCheckBox_OnChecked(object sender, RoutedEventArgs e)
		{
			if (DataContext is IWithFoldersBackup withFolderBackup)
			{
				var folders = withFolderBackup.FolderItems.Folders;

				// A row is seeded only into an empty list, so checking again does not pile up
				// blank rows.
				if (folders.Count == 0)
				{
					folders.Add(new FolderItemModel());
				}
			}
		}

		private void FolderBackupEnabledCheckBox_OnUnchecked(object sender, RoutedEventArgs e)
		{
			if (DataContext is IWithFoldersBackup withFolderBackup)
			{
				// Paths that are null, empty or whitespace count as blank. They are collected with
				// ToArray before removal, so the collection is not changed while it is enumerated.
				var folders = withFolderBackup.FolderItems.Folders;

				//Remove empty items
				foreach (var item in folders.Where(x => string.IsNullOrEmpty(x.Path?.Trim())).ToArray())
				{
					folders.Remove(item);
				}
			}
		}

		private void AddBackupFolderButtonClick(object sender, RoutedEventArgs e)
		{
			((IWithFoldersBackup)DataContext).FolderItems.Folders.Add(new FolderItemModel());
		}

		private void FolderBackupSettingsOnClick(object sender, RoutedEventArgs e)
		{
			var model = DataContext as IWithFoldersBackup;
			// The dialog edits a clone, so a cancel discards its changes. The original FolderItems
			// is swapped out only on acceptance.
			var clonedFolderItems = model.FolderItems.Clone() as FolderItemsModel;

			var settingsWindow = new FolderBackupAdvancedSettingsWindow
			{
				Owner = GetWindow(this),
				DataContext = clonedFolderItems
			};

			if (settingsWindow.ShowDialog() == true)
			{
				model.FolderItems = clonedFolderItems;
			}
		}

		private void FolderBackupSelectFolderButtonClick(object sender, RoutedEventArgs e)
		{
			var folderModel = (sender as FrameworkElement).DataContext as FolderItemModel;
			var window = GetWindow(this);

			var folderDialog = new System.Windows.Forms.FolderBrowserDialog
			{
				ShowNewFolderButton = true,
				Description = Resource.Ui_FolderBackupLabel,
				SelectedPath = folderModel.Path
			};

			// Win32WindowWrapper makes the WPF window the owner of the WinForms dialog.
			if (folderDialog.ShowDialog(new Win32WindowWrapper(window)) == System.Windows.Forms.DialogResult.OK)
			{
				folderModel.Path = folderDialog.SelectedPath;
				// The name is the last path segment: "C:\Data\Logs" gives "Logs", while a drive
				// root such as "C:\" gives an empty name.
				folderModel.Name = Path.GetFileName(folderModel.Path);
			}
		}

		private void BackupFolderRemoveFolderButtonClick(object sender, RoutedEventArgs e)
		{
			var folderModel = (sender as FrameworkElement).DataContext as FolderItemModel;

			var window = GetWindow(this);

			// Rows with no path are removed without asking. For the others the default button is
			// No.
			var messageBoxResult = string.IsNullOrEmpty(folderModel.Path) ? MessageBoxResult.Yes : MessageBox.Show(window, Resource.Ui_FolderBackupRemoveConfirmationText, window.Title, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No);

			if (messageBoxResult == MessageBoxResult.Yes)
			{
				((IWithFoldersBackup)DataContext).FolderItems.Folders.Remove(folderModel);
			}
		}
	}
}
