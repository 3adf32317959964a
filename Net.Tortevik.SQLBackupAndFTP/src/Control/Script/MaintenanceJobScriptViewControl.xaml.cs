/*
 * Shows a maintenance script entry and reports clicks on its edit hyperlink through the
 * ClickScriptEdit event, passing the bound ScriptInfoModel. The control does not open an editor
 * itself; subscribers handle that.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Net.Tortevik.PRINORA.Context.Events;
using Net.Tortevik.PRINORA.Context.Model.Job.JobInfo.Scripts;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Script
{
    /// <summary>
    ///     Логика взаимодействия для MaintenanceJobScriptViewControl.xaml
    /// </summary>
    public partial class MaintenanceJobScriptViewControl
    {
        public MaintenanceJobScriptViewControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Carries the clicked script's model inside Action1EventArgs.
        /// </summary>
        public event EventHandler<Action1EventArgs<ScriptInfoModel>> ClickScriptEdit;

        private void RaiseClickScriptEdit(ScriptInfoModel model)
        {
            ClickScriptEdit?.Invoke(this, new Action1EventArgs<ScriptInfoModel>(model));
        }

        private void Hyperlink_OnClick(object sender, RoutedEventArgs e)
        {
            // A click is ignored when the DataContext is not a ScriptInfoModel.
            var scriptInfoModel = DataContext as ScriptInfoModel;
            if (scriptInfoModel != null)
            {
                RaiseClickScriptEdit(scriptInfoModel);
            }
        }
    }
}
