/*
 * Lets the user edit one job script without touching the original until the edit is confirmed. The
 * edit request carries a view control and its script. The script is cloned and edited in a modal
 * JobScriptWindow owned by this control's window. Only on OK does the clone become the view's
 * DataContext.
 */
using Net.Tortevik.PRINORA.Context.Events;
using Net.Tortevik.PRINORA.Context.Model.Job.JobInfo.Scripts;
using Net.Tortevik.SQLBackupAndFTP.Control.Script;
using Net.Tortevik.SQLBackupAndFTP.Form;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Job.JobDetail
{
    /// <summary>
    /// Логика взаимодействия для SqlJobSettingsControl.xaml
    /// </summary>
    public partial class SqlJobSettingsControl
    {
        #region Constructors

        public SqlJobSettingsControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Private methods


        private void JobCustomScriptsControl_OnClickEditScript(object sender, Action2EventArgs<JobScriptViewControl, ScriptInfoModel> e)
        {
            var cloneScript = e.Argument2.Clone() as ScriptInfoModel;

            var window = new JobScriptWindow
            {
                Owner = System.Windows.Window.GetWindow(this),
                DataContext = cloneScript,
            };

            bool? mr = window.ShowDialog();

            // A null dialog result counts as cancel, so the clone is dropped and the view keeps
            // its old script.
            if (mr.GetValueOrDefault() == false)
            {
                return;
            }

            e.Argument1.DataContext = cloneScript;
        }

        #endregion
    }
}
