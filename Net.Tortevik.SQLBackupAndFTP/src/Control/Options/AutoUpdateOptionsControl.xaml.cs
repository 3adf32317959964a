/*
 * Opens a modal update-check window when the options page's hyperlink is clicked, binding it to
 * the shared update-check model and making the window that hosts this control its owner, so the
 * dialog stays on top of it.
 */
using System.Windows;
using System.Windows.Navigation;
using Net.Tortevik.PRINORA.Context.Model;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Options
{
    /// <summary>
    /// Логика взаимодействия для AutoUpdateOptionsControl.xaml
    /// </summary>
    public partial class AutoUpdateOptionsControl
    {
        public AutoUpdateOptionsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The navigation target in e is not used; the event only serves as the click trigger.
        /// </summary>
        private void CheckForUpdateHyperlink_OnRequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            var updateForm = new Form.UpdateWindow()
            {
                DataContext = AppModel.Instance.UpdateCheck,
                Owner = Window.GetWindow(this)
            };
            // ShowDialog blocks this handler until the update window is closed.
            updateForm.ShowDialog();
        }
    }
}
