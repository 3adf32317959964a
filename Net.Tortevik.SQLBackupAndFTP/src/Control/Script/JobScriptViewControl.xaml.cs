using System;
using System.Windows;
using Net.Tortevik.PRINORA.Context.Events;
using Net.Tortevik.PRINORA.Context.Model.Job.JobInfo.Scripts;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Script
{
  /// <summary>
  /// Represents script view control.
  /// </summary>
  public partial class JobScriptViewControl
  {
    public JobScriptViewControl()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Raised when user has clicked variable name to open an appropriate form.
    /// </summary>
    public event EventHandler<Action1EventArgs<ScriptInfoModel>> ClickScriptEdit;

    /// <summary>
    /// Runs the event to open appropriate script control window.
    /// </summary>
    private void RaiseClickScriptEdit(ScriptInfoModel model)
    {
      // Raised with this control as sender.
      ClickScriptEdit?.Invoke(this, new Action1EventArgs<ScriptInfoModel>(model));
    }

    private void Hyperlink_OnClick(object sender, RoutedEventArgs e)
    {
      // Clicks are ignored unless the data context is a ScriptInfoModel, so subscribers never
      // receive a null model.
      if (DataContext is ScriptInfoModel model)
        RaiseClickScriptEdit(model);
    }
  }
}
