using System.Windows.Controls;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Tools
{
  /// <summary>
  /// Represents the pagination control.
  /// </summary>
  public partial class Pagination
  {
    /// <summary>
    /// Creates an instance of pagination control.
    /// </summary>
    public Pagination()
    {
      InitializeComponent();
    }
  }
}
