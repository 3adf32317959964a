/*
 * Dialog for MySQL backup options. The save button closes it with a true DialogResult, and the
 * export-type list filter hides the Csv choice.
 */
using Net.Tortevik.PRINORA.Context.Model.Common;
using System.Windows;
using System.Windows.Data;
using Net.Tortevik.PRINORA.Context.Model.Job.JobInfo.BackupOption.Enum;

namespace Net.Tortevik.SQLBackupAndFTP.Form.BackupAdvancedOption
{
  public partial class MySqlAdvancedOptionsWindow
  {
    public MySqlAdvancedOptionsWindow()
    {
      InitializeComponent();
    }

    private void SaveAndCloseButtonClick(object sender, RoutedEventArgs e)
    {
      DialogResult = true;
    }

    private void ExportType_OnFilter(object sender, FilterEventArgs e)
    {
      // The direct cast expects the view to hold only EnumModel<SqlType> items; any other item
      // throws.
      var mysqlType = (EnumModel<SqlType>) e.Item;
      e.Accepted = mysqlType.Value != SqlType.Csv;
    }
  }
}
