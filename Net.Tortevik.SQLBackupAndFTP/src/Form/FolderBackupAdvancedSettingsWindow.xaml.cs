/*
 * Code-behind for the folder backup advanced settings dialog; its collection view filter hides the
 * backup types that the job's credentials do not support.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Net.Tortevik.PRINORA.Context.Model.Job.JobInfo.Folder;

namespace Net.Tortevik.SQLBackupAndFTP.Form
{
    /// <summary>
    /// Interaction logic for FolderBackupAdvancedSettingsWindow.xaml
    /// </summary>
    public partial class FolderBackupAdvancedSettingsWindow
    {
        public FolderBackupAdvancedSettingsWindow()
        {
            InitializeComponent();
        } // FolderBackupAdvancedSettingsWindow

        private void OkButtonClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void FolderBackupAdvancedSettingsWindow_OnSourceInitialized(object sender, EventArgs e)
        {
            Tools.WindowTools.RemoveIcon(this);
        } // FolderBackupAdvancedSettingsWindow_OnSourceInitialized

        private void CollectionViewSource_OnFilter(object sender, FilterEventArgs e)
        {
            var folderSettings = (FolderItemsModel)DataContext;
            // Keeps an entry only if its BackupType value appears in AvailableBackupTypes from the
            // job's credential features. Both casts throw if DataContext is not a FolderItemsModel
            // or an item is not an EnumSelectModel of BackupType.
            e.Accepted = folderSettings.JobInfoModel.JobSettings.JobCredentials.Features.AvailableBackupTypes
                .Contains(((Net.Tortevik.PRINORA.Context.Model.Common.EnumSelectModel<global::Tortevik.SqlServerMeta.BackupType>)e.Item).Value);
        } // CollectionViewSource_OnFilter
    } // FolderBackupAdvancedSettingsWindow
}
