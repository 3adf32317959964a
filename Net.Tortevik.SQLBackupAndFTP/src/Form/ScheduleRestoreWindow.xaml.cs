/*
 * Code-behind for a restore schedule dialog; saving sets DialogResult true, which closes the modal
 * window and makes ShowDialog return true.
 */
using System.Windows;

namespace Net.Tortevik.SQLBackupAndFTP.Form
{
    /// <summary>
    ///     ScheduleRestoreWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class ScheduleRestoreWindow
    {
        public ScheduleRestoreWindow()
        {
            InitializeComponent();
        }

        private void SaveAndCloseButton_OnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
