/*
 * Edits a job's email notification settings, using a BaseJobSettingsModel taken from the
 * DataContext. The current email settings come from the GetterEmailSettings event. Their advanced
 * part is cloned and edited in a modal window. Only after the user presses OK is the edited clone
 * passed back through SetterEmailAdvancedSettings, so cancelling leaves the original unchanged.
 * The settings button and the confirmation check box refuse to go on when no SQL server type is
 * set and show a warning titled with the job name.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Net.Tortevik.PRINORA.Context.Events;
using Net.Tortevik.PRINORA.Context.Model;
using Net.Tortevik.PRINORA.Context.Model.Job;
using Net.Tortevik.PRINORA.Context.Model.Job.JobInfo.Email;
using Net.Tortevik.PRINORA.Context.Resources;
using Net.Tortevik.SQLBackupAndFTP.Form;
using Tortevik.SqlServerMeta;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Job.Common
{
    public partial class JobNotificationsControl
    {
        /// <summary>
        /// Получить настройки отправки электронной почты
        /// </summary>
        public event EventHandler<Func1EventArgs<EmailInfoModel, BaseJobSettingsModel>> GetterEmailSettings;

        /// <summary>
        /// With no subscriber this returns null, and every caller treats null as nothing to edit
        /// and stops.
        /// </summary>
        private EmailInfoModel RaiseGetterEmailSettings(BaseJobSettingsModel model)
        {
            var getter = this.GetterEmailSettings;

            if (getter == null)
                return null;

            var args = new Func1EventArgs<EmailInfoModel, BaseJobSettingsModel>(model);
            getter(this, args);

            return args.Result;
        }

        /// <summary>
        /// Установить расширенные настройки отправки электронной почты
        /// </summary>
        public event EventHandler<Action2EventArgs<BaseJobSettingsModel, EmailAdvancedSettingsModel>> SetterEmailAdvancedSettings;

        private void RaiseSetterEmailAdvancedSettings(BaseJobSettingsModel jobSettings, EmailAdvancedSettingsModel emailSettings)
        {
            this.SetterEmailAdvancedSettings?.Invoke(this, new Action2EventArgs<BaseJobSettingsModel, EmailAdvancedSettingsModel>(jobSettings, emailSettings));
        }

        public JobNotificationsControl()
        {
            InitializeComponent();
        }

        private void EditEmailAdvancedSettings()
        {
            var model = this.DataContext as BaseJobSettingsModel;

            if (model == null)
                return;

            // The clone keeps edits away from the live settings. A null getter result, or a clone
            // that is not an EmailAdvancedSettingsModel, ends the method here.
            var emailSettings = this.RaiseGetterEmailSettings(model)?.EmailAdvancedSettings.Clone() as EmailAdvancedSettingsModel;

            if (emailSettings == null)
                return;

            bool? mr;

            // The window is disposed as soon as the dialog returns, so its result is kept in mr,
            // outside the using block.
            using (var emailAdvancedSettingWindow = new EmailAdvancedSettingWindow1())
            {
                emailAdvancedSettingWindow.Owner = Window.GetWindow(this);
                emailAdvancedSettingWindow.DataContext = emailSettings;

                mr = emailAdvancedSettingWindow.ShowDialog();
            }

            // A false or null result, from Cancel or from closing the window, throws away the
            // edited clone.
            if (mr == true)
            {
                this.RaiseSetterEmailAdvancedSettings(model, emailSettings);
            }
        }

        private void EmailNotificationSettingsOnClick(object sender, RoutedEventArgs e)
        {
            var model = this.DataContext as BaseJobSettingsModel;

            if (model == null)
                return;

            // An Undefined server type means no SQL connection has been chosen yet, so the editor
            // is not opened.
            if (model.JobCredentials.ServerType.Value == ServerType.Undefined)
            {
                MessageBox.Show(Resource.Exc_NoSqlConnectionMessage, model.JobName, MessageBoxButton.OK,
                    MessageBoxImage.Exclamation);
                return;
            }

            EditEmailAdvancedSettings();
        }

        private void EmailNotificationEnabledCheckBoxOnClick(object sender, RoutedEventArgs e)
        {
            var model = this.DataContext as BaseJobSettingsModel;

            if (model == null)
                return;

            var emailSettings = this.RaiseGetterEmailSettings(model);

            if (emailSettings == null)
                return;

            // Turning notifications off needs no editing.
            if (!emailSettings.IsEnabled)
                return;

            // The editor opens on its own only when notifications are enabled and the advanced
            // settings fail validation; valid settings are left as they are.
            if (emailSettings.EmailAdvancedSettings.IsModelValid)
                return;

            this.EditEmailAdvancedSettings();
        }

        private void EmailConfirmationEnabledCheckBox_OnChecked(object sender, RoutedEventArgs e)
        {
            var emailConfirmationEnabledCheckBox = sender as CheckBox;

            if (emailConfirmationEnabledCheckBox.IsChecked != true)
                return;

            var jobSettings = this.DataContext as BaseJobSettingsModel;

            if (jobSettings == null)
                return;

            // The check is undone only when both conditions hold: the server type is Undefined and
            // the view status is Disabled. If either differs, the box stays checked.
            if (jobSettings.JobCredentials.ServerType.Value != ServerType.Undefined || jobSettings.ViewStatus.Value != ViewStatus.Disabled)
                return;

            emailConfirmationEnabledCheckBox.IsChecked = false;

            MessageBox.Show(Resource.Exc_NoSqlConnectionMessage, jobSettings.JobName, MessageBoxButton.OK,
                    MessageBoxImage.Exclamation);
        }
    }
}
