/*
 * Code-behind for the SQL script editor. It filters the Unknown value out of the bound backup-type
 * list, and it re-raises the script box's focus events through its own events. It also lets
 * callers move keyboard focus into the script box through the IJobScriptEditControl contract.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Net.Tortevik.PRINORA.Context.Model.Job.JobInfo.Scripts;
using Tortevik.SqlServerMeta;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Script
{
    /// <summary>
    ///     Логика взаимодействия для SqlJobScriptControl.xaml
    /// </summary>
    public partial class SqlJobScriptControl : IJobScriptEditControl
    {
        public SqlJobScriptControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Serves as the Filter handler of a collection view, so Unknown is hidden from the list
        /// without being removed from the source.
        /// </summary>
        private void BackupTypeCollection_OnFilter(object sender, FilterEventArgs e)
        {
            var collection = e.Item as PRINORA.Context.Model.Common.EnumModel<BackupType>;
            e.Accepted = collection.Value != BackupType.Unknown;
        }

        public event EventHandler<RoutedEventArgs> ScriptEditBoxGotFocus;

        private void ScriptEditBox_OnGotFocus(object sender, RoutedEventArgs e)
        {
            // Forwards the original sender and arguments unchanged, so subscribers see the text
            // box as the sender.
            ScriptEditBoxGotFocus?.Invoke(sender, e);
        }

        public event EventHandler<RoutedEventArgs> ScriptEditBoxLostFocus;

        private void ScriptEditBox_OnLostFocus(object sender, RoutedEventArgs e)
        {
            ScriptEditBoxLostFocus?.Invoke(sender, e);
        }

        /// <summary>
        /// Gives keyboard focus to ScriptTextBox, which raises ScriptEditBoxGotFocus through the
        /// handler above.
        /// </summary>
        public void SetScriptEditFocus()
        {
            ScriptTextBox.Focus();
        }
    }
}
