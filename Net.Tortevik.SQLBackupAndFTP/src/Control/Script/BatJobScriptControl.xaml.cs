using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Net.Tortevik.PRINORA.Context.Model.Common;
using Net.Tortevik.PRINORA.Context.Model.Job.JobInfo.Scripts;
using Tortevik.SqlServerMeta;
namespace Net.Tortevik.SQLBackupAndFTP.Control.Script
{
  /// <summary>
  /// Represents bat job script control.
  /// </summary>
  public partial class BatJobScriptControl : IJobScriptEditControl
  {
    /// <summary>
    /// Need to disable unavailable items.
    /// </summary>
    private void BackupTypeCollection_OnFilter(object sender, FilterEventArgs e)
    {
      var model = e.Item as EnumModel<BackupType>;
      var scriptInfoModel = DataContext as ScriptInfoModel;
      // If the data context or any link in this chain is missing, every backup type stays visible.
      // Otherwise only the types listed as available by the credential features are accepted.
      e.Accepted = scriptInfoModel?.ScriptsInfo?.JobInfo?.JobSettings?.JobCredentials?.Features?.AvailableBackupTypes.Contains(model.Value) ?? true;
    }

    /// <summary>
    /// Creates an instance of sql script control.
    /// </summary>
    public BatJobScriptControl()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Raised when edit box gets focus.
    /// </summary>
    public event EventHandler<RoutedEventArgs> ScriptEditBoxGotFocus;

    /// <summary>
    /// Gets the mouse focus in the script edit text box.
    /// </summary>
    private void ScriptEditBox_OnGotFocus(object sender, RoutedEventArgs e)
    {
      // The event is re-raised with the text box as sender and does nothing without subscribers.
      ScriptEditBoxGotFocus?.Invoke(sender, e);
    }

    /// <summary>
    /// Raised when edit box loses focus.
    /// </summary>
    public event EventHandler<RoutedEventArgs> ScriptEditBoxLostFocus;

    /// <summary>
    /// Gets the loses of mouse focus from the script edit text box.
    /// </summary>
    private void ScriptEditBox_OnLostFocus(object sender, RoutedEventArgs e)
    {
      // Forwards the original sender and arguments unchanged.
      ScriptEditBoxLostFocus?.Invoke(sender, e);
    }

    /// <summary>
    /// Set the focus on script edit box.
    /// </summary>
    public void SetScriptEditFocus()
    {
      // The result of Focus is ignored. It returns false when the box cannot take focus, for
      // example while hidden.
      ScriptTextBox.Focus();
    }
  }
}
