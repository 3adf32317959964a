using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using Net.Tortevik.SQLBackupAndFTP.Control.Web;
namespace Net.Tortevik.SQLBackupAndFTP.Control.Tools
{
  /// <summary>
  /// Represents invalid app version notification control.
  /// </summary>
  public partial class InvalidAppVersionNotificationControl
  {
    /// <summary>
    /// Creates an instance of control.
    /// </summary>
    public InvalidAppVersionNotificationControl()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Opens a given Uri in the default browser.
    /// </summary>
    private void AdvancedTextBlock_OnRequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
    {
      try
      {
        // The shell opens the URI with its default handler. The returned Process, which may be
        // null, is disposed at once.
        using (Process.Start(e.Uri.ToString()))
        {
        }
      }
      catch(Exception close)
      {
        // Launch failures are shown to the user instead of being propagated.
        App.ShowErrorMessage(close);
      }
    }
  }
}
