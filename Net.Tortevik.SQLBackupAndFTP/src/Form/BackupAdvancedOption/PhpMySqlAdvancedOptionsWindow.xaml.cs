using System.Windows;
namespace Net.Tortevik.SQLBackupAndFTP.Form.BackupAdvancedOption
{
  /// <summary>
  /// Represents a window to set MySQL settings (script replacement items).
  /// </summary>
  public partial class PhpMySqlAdvancedOptionsWindow
  {
    public PhpMySqlAdvancedOptionsWindow()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Setting DialogResult closes the modal dialog so that ShowDialog returns true.
    /// </summary>
    private void SaveAndClose(object sender, RoutedEventArgs e)
    {
      DialogResult = true;
    }
  }
}
