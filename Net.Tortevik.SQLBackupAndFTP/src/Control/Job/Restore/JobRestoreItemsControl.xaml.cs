/*
 * Edits the list of database restore items in a restore job. It adds and removes entries in the
 * job's RestoreItems, switches an entry's source database, and changes its renaming through a
 * modal form. Handlers find their models through the DataContext of the sender or of the control,
 * and a mismatched DataContext is logged as an error with no other action.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NLog;
using Net.Tortevik.PRINORA.Context.Model.Job.Restore;
using Net.Tortevik.PRINORA.Context.Model.Job.Restore.RestoreItems;
using Net.Tortevik.SQLBackupAndFTP.Form.SimpleForm;


namespace Net.Tortevik.SQLBackupAndFTP.Control.Job.Restore {
  public partial class JobRestoreItemsControl {
    public JobRestoreItemsControl() {
      this.InitializeComponent();
    }

    /// <summary>
    /// Each access asks LogManager for the logger again.
    /// </summary>
    private static Logger Log { get { return LogManager.GetCurrentClassLogger(); } }

    /// <summary>
    /// When a new source database is picked, the restore point carries over by timestamp. If the
    /// old point has timestamp T and the new source has a point at T, that point is chosen; if the
    /// new source has no point at T, the point becomes null. With no previous point, the point
    /// flagged IsLast is used, and if no source matches the object name, the point is null.
    /// </summary>
    private void DbNameComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e) {
      var ddl = sender as FrameworkElement;
      var parent = ddl.DataContext as RestoreObjectItemDbModel;
      if (parent != null) {
        RestoreObjectSourceModel newItem = e.AddedItems.Cast<RestoreObjectSourceModel>().FirstOrDefault();
        if (newItem != null) {
          RestoreObjectPointDataModel oldRestorePoint = parent.RestoreObjectPoint;
          RestoreObjectSourceModel source = newItem.RestoreItemsModel.RestoreSource.RestoreObjects.Where(p => p.ObjectName == newItem.ObjectName).FirstOrDefault();
          RestoreObjectPointDataModel newRestorePoint = null;
          if (oldRestorePoint != null && source != null) {
            newRestorePoint = source.RestorePoints.Where(p => p.TimeStamp == oldRestorePoint.TimeStamp).FirstOrDefault();
          }
          else if (source != null) {
            newRestorePoint = (from p in source.RestorePoints
              where p.IsLast
              select p).FirstOrDefault();
          }
          parent.RestoreObjectPoint = newRestorePoint;
        }
      }
    }
    
    private void ItemAdvancedSettingsButton_OnClick(object sender, RoutedEventArgs e) {
      Button btn = sender as Button;
      RestoreObjectItemDbModel dataContext = btn?.DataContext as RestoreObjectItemDbModel;
      if (dataContext != null) {
        RestoreObjectItemDbModel clone = dataContext.Clone() as RestoreObjectItemDbModel;
        // Without renaming, the form opens with the current object name filled in as the new name.
        if (!clone.IsUseRenaming) {
          clone.RenameTo = clone.ObjectName;
        }
        RestoreItemAdvancedSettingsForm settingsForm = new RestoreItemAdvancedSettingsForm {
          Owner = Window.GetWindow(this),
          DataContext = clone
        };
        bool? mr = settingsForm.ShowDialog();
        if (mr.GetValueOrDefault()) {
          // Renaming counts only when it is enabled and the name actually differs. For example,
          // object Sales renamed to Sales stores IsUseRenaming as false. A null name is stored as
          // an empty string.
          dataContext.IsUseRenaming = clone.IsUseRenaming && clone.ObjectName != clone.RenameTo;
          dataContext.RenameTo = clone.RenameTo ?? string.Empty;
        }
      }
    }
    
    private void RemoveRestoreItemOnClick(object sender, RoutedEventArgs e) {
      Log.Debug("{0}. Begin.", nameof(RemoveRestoreItemOnClick));
      FrameworkElement btn = sender as FrameworkElement;
      RestoreObjectItemBaseModel dataContext = btn.DataContext as RestoreObjectItemBaseModel;
      if (dataContext != null) {
        RestoreJobSettingModel jobModel = this.DataContext as RestoreJobSettingModel;
        if (jobModel != null) {
          Log.Debug("{0}. Remove item: \"{1}\".", nameof(RemoveRestoreItemOnClick), dataContext);
          jobModel.JobInfo.RestoreItems.Remove(dataContext);
        }
        else {
          Log.Error("{0}. Unexpected the control's DataContext type: \"{1}\".", nameof(RemoveRestoreItemOnClick), this.DataContext?.GetType().FullName);
        }
      }
      else {
        Log.Error("{0}. Unexpected the item's DataContext type: \"{1}\".", nameof(RemoveRestoreItemOnClick), btn.DataContext?.GetType().FullName);
      }
      Log.Debug("{0}. Return.", nameof(RemoveRestoreItemOnClick));
    }

    private void AddRestoreItemOnClick(object sender, RoutedEventArgs e) {
      Log.Debug("{0}. Begin.", nameof(AddRestoreItemOnClick));
      RestoreJobSettingModel jobModel = this.DataContext as RestoreJobSettingModel;
      if (jobModel != null) {
        // A new entry is tied to the job's JobInfo and starts with the default status.
        var restoreItem = new RestoreObjectItemDbModel(jobModel.JobInfo, RestoreObjectStatus.Default);
        Log.Debug("{0}. Add item: \"{1}\".", nameof(AddRestoreItemOnClick), restoreItem);
        jobModel.JobInfo.RestoreItems.Add(restoreItem);
      }
      else {
        Log.Error("{0}. Unexpected the control's DataContext type: \"{1}\".", nameof(AddRestoreItemOnClick), this.DataContext?.GetType().FullName);
      }
      Log.Debug("{0}. Return.", nameof(AddRestoreItemOnClick));
    }
  }
}
