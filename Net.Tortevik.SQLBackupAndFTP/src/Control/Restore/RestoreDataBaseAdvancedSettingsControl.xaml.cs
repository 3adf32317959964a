/*
 * Pushes the rename text into its bound source as soon as the rename radio button is clicked,
 * rather than waiting for the binding's own update trigger.
 */
using System.Windows;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Restore
{
    /// <summary>
    /// Логика взаимодействия для RestoreDataBaseAdvancedSettingsControl.xaml
    /// </summary>
    public partial class RestoreDataBaseAdvancedSettingsControl
    {
        public RestoreDataBaseAdvancedSettingsControl()
        {
            InitializeComponent();
        }

        private void RenameToRadioBox_Click(object sender, RoutedEventArgs e)
        {
            // UpdateSource writes the text box's current text to the bound property immediately.
            RenameToTextBox.GetBindingExpression(System.Windows.Controls.TextBox.TextProperty).UpdateSource();
        }
    }
}
