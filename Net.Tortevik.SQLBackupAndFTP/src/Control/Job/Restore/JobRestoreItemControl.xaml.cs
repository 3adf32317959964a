/*
 * Lets the user edit one restore item's renaming settings in a modal form. The form works on a
 * clone, so a cancelled dialog leaves the job model unchanged, and only the two renaming fields
 * are copied back on OK.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Net.Tortevik.PRINORA.Context.Events;
using Net.Tortevik.PRINORA.Context.Model.Job.Restore;
using Net.Tortevik.PRINORA.Context.Model.Job.Restore.RestoreSingle;
using Net.Tortevik.SQLBackupAndFTP.Form.SimpleForm;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Job.Restore {
  public partial class JobRestoreItemControl {
    /// <summary>
    /// Raised after every dialog close. It carries the dialog result (true, false or null) and the
    /// original model, not the clone.
    /// </summary>
    public event EventHandler<Action2EventArgs<bool?, IObjectRestoreWithRenaming>> AdvancedSettingsDialogClosed;

    private void RaiseAdvancedSettingsDialogClosed(bool? mr, IObjectRestoreWithRenaming model) {
      AdvancedSettingsDialogClosed?.Invoke(
        this, new Action2EventArgs<bool?, IObjectRestoreWithRenaming>(mr, model)
      );
    }

    public JobRestoreItemControl() {
      this.InitializeComponent();
    }

    private void ItemAdvancedSettingsButton_OnClick(object sender, RoutedEventArgs e) {
      Button btn = sender as Button;
      RestoreJobSettingModel dataContext = btn?.DataContext as RestoreJobSettingModel;
      if (dataContext != null) {
        RestoreSingleDataModel source = dataContext.JobInfo.RestoreSingleInfo;
        RestoreSingleDataModel clone = source.Clone() as RestoreSingleDataModel;
        RestoreItemAdvancedSettingsForm settingsForm = new RestoreItemAdvancedSettingsForm {
          Owner = Window.GetWindow(this),
          DataContext = clone
        };
        bool? mr = settingsForm.ShowDialog();
        if (mr.GetValueOrDefault()) {
          source.IsUseRenaming = clone.IsUseRenaming;
          source.RenameTo = clone.RenameTo;
        }
        // This also fires on cancel, so subscribers must check the result.
        RaiseAdvancedSettingsDialogClosed(mr, source);
      }
    }
  }
}
