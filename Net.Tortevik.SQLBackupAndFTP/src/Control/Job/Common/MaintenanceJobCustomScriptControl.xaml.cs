/*
 * Relays script-edit clicks from a child MaintenanceJobScriptViewControl to outside listeners. The
 * child's edit event carries only the ScriptInfoModel, so the handler adds the sending control and
 * re-raises the pair as ClickEditScript.
 */
using System;
using System.Windows.Controls;
using Net.Tortevik.PRINORA.Context.Events;
using Net.Tortevik.PRINORA.Context.Model.Job.JobInfo.Scripts;
using Net.Tortevik.SQLBackupAndFTP.Control.Script;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Job.Common
{
    /// <summary>
    /// Interaction logic for MaintenanceJobCustomScriptControl.xaml
    /// </summary>
    public partial class MaintenanceJobCustomScriptControl : UserControl
    {
        public MaintenanceJobCustomScriptControl()
        {
            InitializeComponent();
        }

        public event EventHandler<Action2EventArgs<MaintenanceJobScriptViewControl, ScriptInfoModel>> ClickEditScript;
        private void RaiseClickEditScript(MaintenanceJobScriptViewControl control, ScriptInfoModel model)
        {
            ClickEditScript?.Invoke(this, new Action2EventArgs<MaintenanceJobScriptViewControl, ScriptInfoModel>(control, model));
        }

        private void JobScriptViewControl_OnClickScriptEdit(object sender, Action1EventArgs<ScriptInfoModel> e)
        {
            // If the sender is not a MaintenanceJobScriptViewControl, the cast yields null and
            // ClickEditScript is still raised, with a null control.
            var control = sender as MaintenanceJobScriptViewControl;
            RaiseClickEditScript(control, e.Value);
        }
    }
}
