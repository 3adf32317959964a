/*
 * Code-behind for an S3-compatible storage panel. It pushes text box edits to their bindings on
 * every keystroke. It keeps the SecretKey PasswordBox and the model's SecretKey in step in both
 * directions, running ValidatePasswordBox on the box each time. It flips the model's
 * advanced-settings flag from a hyperlink, an icon click or the Space key.
 */
using Net.Tortevik.PRINORA.Context.Model.Destination.AmazonS3;
using Net.Tortevik.PRINORA.Context.Model.Destination;
using Net.Tortevik.SQLBackupAndFTP.Control.Common;
using Net.Tortevik.SQLBackupAndFTP.Control.Interface.Destination;
using Net.Tortevik.SQLBackupAndFTP.Form.Destination;
using Net.Tortevik;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Destinations.Control.S3Compatible
{
    /// <summary>
    /// Interaction logic for ArubaS3Control.xaml
    /// </summary>
    public partial class ArubaS3Control : UserControl
    {
        public ArubaS3Control()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Calls UpdateSource on each change, so the model sees edits at once instead of when the
        /// TextBox.Text binding's default LostFocus trigger fires.
        /// </summary>
        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            var textBox = (TextBox)sender;
            var expr = textBox.GetBindingExpression(TextBox.TextProperty);
            if (expr != null)
            {
                expr.UpdateSource();
            }
        }

        private void SecretKey_OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            var passwordBox = sender as PasswordBox;
            var dataModel = passwordBox.DataContext as AmazonS3AccessInfoModel;

            if (dataModel != null)
            {
                dataModel.SecretKey = passwordBox.Password;
                // After copying the secret into the model, calls ValidatePasswordBox with the
                // property name "SecretKey".
                passwordBox.ValidatePasswordBox("SecretKey");
            }
        }

        private void SecretKey_OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var oldDataModel = e.OldValue as AmazonS3AccessInfoModel;
            if (oldDataModel != null)
            {
                // PropertyChangedEventManager holds weak subscriptions filtered to "SecretKey", so
                // only that property reaches the handler and the model does not keep this control
                // alive.
                PropertyChangedEventManager.RemoveHandler(oldDataModel, OnAmazonS3SecretKeyChanged, "SecretKey");
            }

            var dataModel = e.NewValue as AmazonS3AccessInfoModel;
            if (dataModel != null)
            {
                PropertyChangedEventManager.AddHandler(dataModel, OnAmazonS3SecretKeyChanged, "SecretKey");
                SecretKey.Password = dataModel.SecretKey;
                SecretKey.ValidatePasswordBox("SecretKey");
            }
        }

        private void OnAmazonS3SecretKeyChanged(object sender, PropertyChangedEventArgs e)
        {
            var passwordDataModel = sender as AmazonS3AccessInfoModel;
            // Comparing first stops the loop between PasswordChanged and the model's
            // PropertyChanged.
            if (SecretKey.Password != passwordDataModel.SecretKey)
            {
                SecretKey.Password = passwordDataModel.SecretKey;
            }
        }

        #region Advanced Settings

        private void AdvancedSettingsHyperlink_OnRequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            ToggleAdvancedSettingsVisibility();
        }

        private void AdvancedSettingsIcon_OnKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                ToggleAdvancedSettingsVisibility();
                // Marking Space as handled stops the key from being processed further up the tree
                // after the toggle.
                e.Handled = true;
            }
        }

        private void AdvancedSettingsIcon_OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ToggleAdvancedSettingsVisibility();
        }

        private void ToggleAdvancedSettingsVisibility()
        {
            // The DataContext must implement IWithAdvancedSettings for the toggle to work.
            var model = this.DataContext as IWithAdvancedSettings;

            model.IsFilledAdvancedSettings = !model.IsFilledAdvancedSettings;
        }

        #endregion

        /// <summary>
        /// Exposes the nested DestinationBackupSettings element to callers.
        /// </summary>
        public JobDestinationSettingsControl JobDestinationSettings
        {
            get { return this.DestinationBackupSettings; }
        }
    }
}
