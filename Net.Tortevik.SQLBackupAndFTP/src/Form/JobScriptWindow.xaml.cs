/*
 * Dialog for editing one job script. On its first activation it hands keyboard focus to the script
 * editor found among the edit area's direct visual children. When the window receives a script
 * model for a PostgreSQL job, an empty after-backup script is given a default text. OK closes the
 * dialog with a true result.
 */
using Net.Tortevik.PRINORA.Context.Model.Job.JobInfo.Scripts;
using Net.Tortevik.SQLBackupAndFTP.Control.Script;
using Net.Tortevik.SQLBackupAndFTP.Form.Tools;
using System;
using System.Windows;
using System.Windows.Media;
using Tortevik.SqlServerMeta;

namespace Net.Tortevik.SQLBackupAndFTP.Form {
    /// <summary>
    /// Interaction logic for JobScriptWindow.xaml
    /// </summary>
    public partial class JobScriptWindow : Window {
        private bool _shown;

        public JobScriptWindow() {
            InitializeComponent();
        }

        private void JobScriptWindow_OnSourceInitialized(object sender, EventArgs e) {
            WindowTools.RemoveIcon(this);
            WindowTools.DisableWindowButton(this, WindowTools.WindowButton.Minimize);
        }

        /// <summary>
        /// Triggered after window activated
        /// </summary>
        /// <remarks>
        /// For initialization threat, which requre window activation. Like changing UI, etc
        /// </remarks>
        protected override void OnActivated(EventArgs e) {
            base.OnActivated(e);
            if (_shown)
                return;
            // Only direct children are searched, and focus goes to the first one that implements
            // the editor interface.
            var count = VisualTreeHelper.GetChildrenCount(ScriptEditControl);
            for (var i = 0; i < count; i++) {
                var descendant = VisualTreeHelper.GetChild(ScriptEditControl, i);
                if (descendant is IJobScriptEditControl editControl) {
                    editControl.SetScriptEditFocus();
                    break;
                }
            }

            // The flag is set after the focus step so that later activations leave the caret where
            // the user put it.
            _shown = true;
        }

        protected override void OnClosed(EventArgs e) {
            base.OnClosed(e);
            _shown = false;
        }

        private void JobScriptWindow_OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e) {
            if (e.NewValue is ScriptInfoModel scriptInfo) {
                // Missing credentials or a missing server type yield null, which skips the default
                // text.
                var serverType = scriptInfo.ScriptsInfo.JobInfo.JobSettings.JobCredentials?.ServerType?.Value;
                if (serverType == ServerType.PostgreSql) {
                    // Seeding happens only when the text is empty, so an existing script is never
                    // overwritten.
                    if (scriptInfo.ScriptType == ScriptType.BackupAfter && string.IsNullOrEmpty(scriptInfo.Text))
                        scriptInfo.Text = "--@psql /c postgres;";
                }
            }
        }

        private void OkButton_OnClick(object sender, RoutedEventArgs e) {
            DialogResult = true;
        }
    }
}
