/*
 * Shows the administrator shield icon only when the current Windows user is not in the built-in
 * Administrators role; the check runs once, when the control is created.
 */
using System.Security.Principal;
using System.Windows;
using System.Windows.Controls;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Tools
{
  /// <summary>
  /// Represents service status control.
  /// </summary>
  public partial class StartServiceControl
  {
    /// <summary>
    /// Creates an instance of control.
    /// </summary>
    public StartServiceControl()
    {
      InitializeComponent();
      AdministratorShield.Visibility = IsAdministrator()
        ? Visibility.Collapsed
        : Visibility.Visible;
    }

    private static bool IsAdministrator()
    {
      var identity = WindowsIdentity.GetCurrent();
      var principal = new WindowsPrincipal(identity);
      // Under UAC, a process that is not elevated reports false here even for an administrator
      // account, so the shield is shown.
      return principal.IsInRole(WindowsBuiltInRole.Administrator);
    }
  }
}
