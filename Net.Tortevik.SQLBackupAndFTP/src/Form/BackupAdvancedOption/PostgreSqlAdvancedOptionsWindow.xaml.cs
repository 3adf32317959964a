/*
 * Dialog for PostgreSQL backup settings. Its only code-behind logic sets DialogResult to true on
 * save, which closes a window opened with ShowDialog.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace Net.Tortevik.SQLBackupAndFTP.Form.BackupAdvancedOption
{
  /// <summary>
  /// Represents a window to set PostgreSql settings.
  /// </summary>
  [SuppressMessage("ReSharper", "RedundantExtendsListEntry")]
  public partial class PostgreSqlAdvancedOptionsWindow
  {
    public PostgreSqlAdvancedOptionsWindow()
    {
      InitializeComponent();
    }

    private void SaveAndCloseButtonClick(object sender, RoutedEventArgs e)
    {
      DialogResult = true;
    }
  }
}
