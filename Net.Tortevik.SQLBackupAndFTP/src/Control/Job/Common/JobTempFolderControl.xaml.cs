/*
 * Lets the user choose the temporary folder kept in the shared job settings, using a Windows Forms
 * folder browser that opens at the current folder.
 */
using System.Windows;
using System.Windows.Controls;
using Net.Tortevik.PRINORA.Context.Model;
using Net.Tortevik.PRINORA.Context.Resources;
using Net.Tortevik.SQLBackupAndFTP.Form.Tools;
using WForms = System.Windows.Forms;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Job.Common
{
    /// <summary>
    /// Логика взаимодействия для JobTempFolderControl.xaml
    /// </summary>
    public partial class JobTempFolderControl
    {
        public JobTempFolderControl()
        {
            InitializeComponent();
        }

        private void SelectTempFolderOnClick(object sender, RoutedEventArgs e)
        {
            // The dialog opens at the stored path and lets the user create a new folder.
            var folderDialog = new WForms.FolderBrowserDialog
            {
                ShowNewFolderButton = true,
                Description = Resource.Ui_TemporaryFolderLabel,
                SelectedPath = AppModel.Instance.JobCommonSettings.TempFolder
            };

            var owner = Window.GetWindow(this);

            // Wrapping the WPF owner window makes the WinForms dialog modal to it. The path is
            // stored only on OK, so cancelling keeps the old folder.
            if (folderDialog.ShowDialog(new Win32WindowWrapper(owner)) == WForms.DialogResult.OK)
            {
                AppModel.Instance.JobCommonSettings.TempFolder = folderDialog.SelectedPath;
            }
        }
    }
}
