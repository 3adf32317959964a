/*
 * Code-behind for the BackBlaze destination form, which keeps its fields in step with a
 * BackBlazeAccessInfoModel. Text boxes push their bindings on every change. The PasswordBox's
 * Password cannot be data-bound, so the application key is synced by hand in both directions:
 * typing writes the key into the model and revalidates it, and model changes flow back through a
 * PropertyChanged subscription that follows the box's DataContext. The advanced-settings link, a
 * click on the icon and the Space key all flip one flag on the control's DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using Net.Tortevik.PRINORA.Context.Model.Destination;
using Net.Tortevik.PRINORA.Context.Model.Destination.BackBlaze;
using Net.Tortevik.SQLBackupAndFTP.Control.Common;
using Net.Tortevik.SQLBackupAndFTP.Control.Interface.Destination;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Destinations.Control
{
    /// <summary>
    /// Interaction logic for BackBlazeSettingsControl.xaml
    /// </summary>
    public partial class BackBlazeSettingsControl : UserControl, IWithJobDestinationSettingControl
    {
        /// <summary>
        /// Exposes the DestinationBackupSettings element from the XAML so a host working through
        /// IWithJobDestinationSettingControl can reach the shared settings part.
        /// </summary>
        public JobDestinationSettingsControl JobDestinationSettings => DestinationBackupSettings;

        public BackBlazeSettingsControl()
        {
            InitializeComponent();
        }

        private void BackBlazeSettingsControl_OnLoaded(object sender, RoutedEventArgs e)
        {
            AccountIdTextBox.Focus();
        }

        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            // Pushes the text into the bound source on each keystroke instead of waiting for the
            // binding's own trigger; a box without a Text binding gives null and is skipped.
            textBox.GetBindingExpression(TextBox.TextProperty)?.UpdateSource();
        }

        private void ApplicationKeyTextBox_OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            var passwordBox = sender as PasswordBox;

            // If the box's DataContext is not a BackBlazeAccessInfoModel, nothing is stored or
            // validated.
            var backBlazeAccessInfoModel = passwordBox.DataContext as BackBlazeAccessInfoModel;
            if (backBlazeAccessInfoModel != null)
            {
                backBlazeAccessInfoModel.ApplicationKey = passwordBox.Password;
                passwordBox.ValidatePasswordBox(nameof(BackBlazeAccessInfoModel.ApplicationKey));
            }
        }

        /// <summary>
        /// Moves the PropertyChanged subscription from the old model to the new one, so the box
        /// stops listening to a model it no longer shows, then loads the new key into the box and
        /// validates it.
        /// </summary>
        private void ApplicationKeyTextBox_OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var oldBackBlazeAccessInfoModel = e.OldValue as BackBlazeAccessInfoModel;
            if (oldBackBlazeAccessInfoModel != null)
            {
                oldBackBlazeAccessInfoModel.PropertyChanged -= OnBackBlazeAccessInfoPropertyChanged;
            }

            var newBackBlazeAccessInfoModel = e.NewValue as BackBlazeAccessInfoModel;
            if (newBackBlazeAccessInfoModel != null)
            {
                newBackBlazeAccessInfoModel.PropertyChanged += OnBackBlazeAccessInfoPropertyChanged;

                ApplicationKeyTextBox.Password = newBackBlazeAccessInfoModel.ApplicationKey;
                ApplicationKeyTextBox.ValidatePasswordBox(nameof(BackBlazeAccessInfoModel.ApplicationKey));
            }
        }

        private void OnBackBlazeAccessInfoPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(BackBlazeAccessInfoModel.ApplicationKey))
            {
                var backBlazeAccessInfoModel = sender as BackBlazeAccessInfoModel;

                // Skips the write when the box already holds the key, as after the user's own
                // typing, so the box is not reset to its own value.
                if (ApplicationKeyTextBox.Password != backBlazeAccessInfoModel.ApplicationKey)
                {
                    ApplicationKeyTextBox.Password = backBlazeAccessInfoModel.ApplicationKey;
                }
            }
        }
        private void AdvancedSettingsHyperlink_OnRequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            ChangeAdvancedSettingsVisibility();
        }

        private void AdvancedSettingsIcon_OnMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            ChangeAdvancedSettingsVisibility();
        }

        private void AdvancedSettingsIcon_OnKeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Other keys released on the icon are ignored.
            if (e.Key == System.Windows.Input.Key.Space)
            {
                ChangeAdvancedSettingsVisibility();
            }
        }

        /// <summary>
        /// The three advanced-settings inputs share this method; each call inverts
        /// IsFilledAdvancedSettings on the DataContext read as IWithAdvancedSettings.
        /// </summary>
        private void ChangeAdvancedSettingsVisibility()
        {
            IWithAdvancedSettings destination = DataContext as IWithAdvancedSettings;
            destination.IsFilledAdvancedSettings = !destination.IsFilledAdvancedSettings;
        }
    }
}
