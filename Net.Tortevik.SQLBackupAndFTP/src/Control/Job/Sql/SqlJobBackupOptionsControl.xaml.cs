/*
 * Handles the backup options panel. Toggling copy-only reruns the schedule's reschedule command,
 * system credentials are edited on a clone in a modal window, and links in log text are passed to
 * Process.Start. The credentials clone replaces the job's credentials only after OK, and it is
 * then saved through its own command with the job model as the parameter.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Net.Tortevik.PRINORA.Context.Model.Common;
using Net.Tortevik.PRINORA.Context.Model.Job;
using Net.Tortevik.PRINORA.Context.Model.JobCredentials;
using Net.Tortevik.SQLBackupAndFTP.Control.Common;
using Net.Tortevik.SQLBackupAndFTP.Form;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Job.Sql {
  public partial class SqlJobBackupOptionsControl {
    public SqlJobBackupOptionsControl() {
      this.InitializeComponent();
    }

    private void CopyOnlyChecked(object sender, RoutedEventArgs e) {
      // The designer check keeps the command from running while the control is shown at design
      // time.
      if (!DesignerProperties.GetIsInDesignMode(this)) {
        var dataContext = this.DataContext as BackupJobSettingsModel;
        dataContext?.ScheduleInfo.RescheduleCommand.Execute(null);
      }
    }

    private void SysCredentialsButton_OnClick(object sender, RoutedEventArgs e) {
      BackupJobSettingsModel dataContext = this.DataContext as BackupJobSettingsModel;
      SystemCredentialsModel systemCredentialsClone = dataContext?.SystemCredentials.Clone() as SystemCredentialsModel;
      if (systemCredentialsClone != null) {
        SystemCredentialsWindow window = new SystemCredentialsWindow {
          Owner = Window.GetWindow(this),
          DataContext = systemCredentialsClone
        };
        if (window.ShowDialog().GetValueOrDefault()) {
          dataContext.SystemCredentials = systemCredentialsClone;
          systemCredentialsClone.SaveJobSystemCredentialsCommand.Execute(dataContext);
        }
      }
    }

    private void LogItemTextBox_OnRequestNavigate(object sender, RequestNavigateEventArgs e) {
      var uriStr = e.Uri?.ToString();
      if (!string.IsNullOrEmpty(uriStr)) {
        try {
          // The using block disposes the returned Process at once, and using allows a null result.
          // A failure to start is shown to the user instead of being thrown.
          using (Process process = Process.Start(uriStr)) { }
        }
        catch (Exception ex) {
          App.ShowErrorMessage(ex);
        }
      }
    }
  }
}
