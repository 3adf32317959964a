/*
 * Code-behind for a maintenance schedule dialog whose only logic is the OK button: setting
 * DialogResult true closes a modally shown window and makes ShowDialog return true.
 */
using System.Windows;

namespace Net.Tortevik.SQLBackupAndFTP.Form
{
    /// <summary>
    /// ScheduleMaintenanceWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class ScheduleMaintenanceWindow
    {
        public ScheduleMaintenanceWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// OKボタン。
        /// </summary>
        private void SaveAndCloseButton_OnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
