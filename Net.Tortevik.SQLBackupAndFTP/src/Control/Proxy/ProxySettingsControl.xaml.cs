/*
 * Keeps a PasswordBox and the proxy model's Password in step by hand in both directions, because
 * PasswordBox.Password is not a dependency property and cannot be data-bound. The model supplies
 * the password when the DataContext changes, and each edit in the box is written back to it.
 */
using System.Windows;
using System.Windows.Controls;
using Net.Tortevik.PRINORA.Context.Model.Proxy;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Proxy
{
    /// <summary>
    /// Логика взаимодействия для ProxySettingsControl.xaml
    /// </summary>
    public partial class ProxySettingsControl
    {
        public ProxySettingsControl()
        {
            InitializeComponent();
        }

        private void PasswordBox_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Setting Password here raises PasswordChanged, which writes the same value straight
            // back to this model.
            if (e.NewValue is WebProxyDataModel webProxy)
            {
                (sender as PasswordBox).Password = webProxy.Password;
            }
        }

        private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            var pb = sender as PasswordBox;
            // Edits are dropped when the DataContext is not a WebProxyDataModel.
            if (pb.DataContext is WebProxyDataModel webProxy)
            {
                webProxy.Password = pb.Password;
            }
        }
    }
}
