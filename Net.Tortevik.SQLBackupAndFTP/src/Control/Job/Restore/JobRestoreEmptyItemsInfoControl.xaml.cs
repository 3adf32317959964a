/*
 * Code-behind that only loads this control's markup-defined content.
 */
using System.Windows.Controls;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Job.Restore {
  public partial class JobRestoreEmptyItemsInfoControl {
    public JobRestoreEmptyItemsInfoControl() {
      this.InitializeComponent();
    }
  }
}
