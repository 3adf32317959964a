using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace Net.Tortevik.SQLBackupAndFTP.Form.BackupAdvancedOption
{
  /// <summary>
  /// Represents a window to set remote SQL settings.
  /// </summary>
  [SuppressMessage("ReSharper", "RedundantExtendsListEntry")]
  public partial class RemoteSqlAdvancedOptionsWindow1
  {
    public RemoteSqlAdvancedOptionsWindow1()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Assigning DialogResult closes the dialog and makes ShowDialog return true.
    /// </summary>
    private void SaveAndCloseClick(object sender, RoutedEventArgs e)
    {
      DialogResult = true;
    }

  }
}
