/*
 * Shows the restore source's scanning error in a modal warning window owned by the enclosing
 * window. No window opens when the DataContext is not a RestoreJobSettingModel or when the error
 * message is null or empty.
 */
using System.Windows;
using System.Windows.Controls;
using Net.Tortevik.PRINORA.Context.Model.Job.Restore;
using Net.Tortevik.SQLBackupAndFTP.Form.SimpleForm;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Job.Restore {
  public partial class DestinationScanningErrorControl {
    public DestinationScanningErrorControl() {
      this.InitializeComponent();
    }
    
    private void ShowFileSourceErrorButton_Click(object sender, RoutedEventArgs e) {
      RestoreJobSettingModel dataContext = this.DataContext as RestoreJobSettingModel;
      if (!string.IsNullOrEmpty(dataContext?.JobInfo.RestoreSource.ErrorMessage)) {
        TextMessageWindow window = new TextMessageWindow {
          Owner = Window.GetWindow(this),
          MessageIcon = IconType.Warning,
          Message = dataContext.JobInfo.RestoreSource.ErrorMessage
        };
        window.ShowDialog();
      }
    }
  }
}
