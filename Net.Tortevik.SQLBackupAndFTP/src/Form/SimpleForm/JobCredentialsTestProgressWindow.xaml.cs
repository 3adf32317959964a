/*
 * Progress dialog for a credentials test that closes itself with the test's outcome. It watches
 * the bound CredentialsTestArgsModel, and when IsSucces gets a value the dialog result is set to
 * that value, unless the test was cancelled first. Pressing Cancel, or closing the window before
 * any outcome exists, only sets IsCancelled on the model.
 */
using System;
using System.Windows;
using Net.Tortevik.PRINORA.Context.Model.JobCredentials;

namespace Net.Tortevik.SQLBackupAndFTP.Form.SimpleForm
{
    /// <summary>
    /// Interaction logic for JobCredentialsTestProgressWindow.xaml
    /// </summary>
    public partial class JobCredentialsTestProgressWindow
    {
        public JobCredentialsTestProgressWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Moves the PropertyChanged subscription to the new model and checks that model at once,
        /// so a model that already carries a result closes the dialog right away.
        /// </summary>
        private void JobCredentialsTestProgressWindow_OnDataContextChanged(
            object sender, DependencyPropertyChangedEventArgs e)
        {
            var oldItem = e.OldValue as CredentialsTestArgsModel;

            if (oldItem != null)
            {
                oldItem.PropertyChanged -= TestArgsOnPropertyChanged;
            }

            var item = e.NewValue as CredentialsTestArgsModel;
            if (item != null)
            {
                item.PropertyChanged += TestArgsOnPropertyChanged;
                CheckTestArgs(item);
            }
        }

        /// <summary>
        /// Reacts only to changes of IsSucces; once IsCancelled is set, a later result no longer
        /// sets DialogResult.
        /// </summary>
        private void TestArgsOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsSucces")
            {
                var args = sender as CredentialsTestArgsModel;
                if (!args.IsCancelled)
                {
                    CheckTestArgs(args);
                }
            }
        }

        /// <summary>
        /// The result is captured before the action is queued, and the DialogResult assignment runs
        /// later on the window's Dispatcher, where true or false closes the dialog. Any exception
        /// from that assignment is ignored, such as when the window was not opened with ShowDialog.
        /// </summary>
        private void CheckTestArgs(CredentialsTestArgsModel args)
        {
            var isSuccess = args.IsSucces;
            if (isSuccess != null)
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        DialogResult = isSuccess;
                    }
                    catch (Exception)
                    {
                    }
                }));
            }
        }

        private void CancelButton_OnClick(object sender, RoutedEventArgs e)
        {
            var args = DataContext as CredentialsTestArgsModel;
            if (args != null)
            {
                args.IsCancelled = true;
            }
        }

        /// <summary>
        /// A close while IsSucces is still null, for example from the title bar, is treated as a
        /// cancel; a close after a result leaves IsCancelled untouched.
        /// </summary>
        private void JobCredentialsTestProgressWindow_OnClosed(object sender, EventArgs e)
        {
            var args = DataContext as CredentialsTestArgsModel;
            if (args != null)
            {
                if (!args.IsSucces.HasValue)
                {
                    args.IsCancelled = true;
                }
            }
        }
    }
}
