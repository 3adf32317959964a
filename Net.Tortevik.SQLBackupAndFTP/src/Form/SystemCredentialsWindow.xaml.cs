/*
 * Code-behind for a dialog that edits system credentials and lets the user test them. On a
 * DataContext change, a BeforeExecute handler that supplies the test command's parameter moves
 * from the old SystemCredentialsModel to the new one. An AsynсCommandProgressManager wraps the
 * test command and shows the result in message boxes. It is created only after the window has been
 * activated, on first activation or on a later DataContext change. It is disposed on close or when
 * its model is replaced.
 */
using System;
using System.Windows;
using Net.Tortevik.PRINORA.Context.Model.Common;
using Net.Tortevik.PRINORA.Context.Model.JobCredentials;
using Net.Tortevik.PRINORA.Context.Model.JobCredentials.Commands;
using Net.Tortevik.PRINORA.Context.Resources;
using Net.Tortevik.PRINORA.Context.Tools.Exceptions;
using Net.Tortevik.SQLBackupAndFTP.Form.Tools;

//-V:TestConnectionCommandOnBeforeExecute:815

namespace Net.Tortevik.SQLBackupAndFTP.Form
{
    /// <summary>
    /// Interaction logic for SystemCredentialsWindow.xaml
    /// </summary>
    public partial class SystemCredentialsWindow
    {
        #region Fields

        /// <summary>
        /// Activated fires whenever the window regains focus; this flag, set on first activation
        /// and cleared on close, limits manager creation to once per showing.
        /// </summary>
        private bool _shown;
        private AsynсCommandProgressManager _progressManager;

        #endregion

        public SystemCredentialsWindow()
        {
            InitializeComponent();
        }

        #region Event handlers

        /// <summary>Внутреннее событие</summary>
        /// <param name="sender">Объект, инициировавший событие</param>
        /// <param name="e">Аргументы, относящиеся к событию</param>
        private void SystemCredentialsWindow_OnActivated(object sender, EventArgs e)
        {
            if (!_shown)
            {
                // A DataContext set before showing only got its BeforeExecute subscription in
                // SetDataContext, so the manager is created here.
                if (DataContext is SystemCredentialsModel dataModel)
                    _progressManager = CreateAsynсCommandProgressManager(dataModel);

                _shown = true;
            }
        }

        private void SystemCredentialsWindow_OnClosed(object sender, EventArgs e)
        {
            if (_progressManager != null)
            {
                _progressManager.Dispose();
                _progressManager = null;
            }

            // Reset so that a window shown again builds a new manager on its next activation.
            _shown = false;
        }

        private void SystemCredentialsWindow_OnSourceInitialized(object sender, EventArgs e)
        {
            WindowTools.RemoveIcon(this);
        }

        private void SystemCredentialsWindow_OnDataContextChanged(object sender,
                                                                  DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue is SystemCredentialsModel v) DropDataContext(v);

            if (e.NewValue is SystemCredentialsModel model) SetDataContext(model);
        }

        private void SaveAndCloseButton_OnClick(object sender, RoutedEventArgs e) //-V3010
        {
            // Setting DialogResult closes a window opened with ShowDialog and makes that call
            // return true.
            DialogResult = true;
        }

        #endregion

        #region Methods

        private void SetDataContext(SystemCredentialsModel dataContext)
        {
            dataContext.TestSystemCredentialsCommand.BeforeExecute += TestCommandOnBeforeExecute;

            // Before the first activation, creation is left to the Activated handler.
            if (_shown) _progressManager = CreateAsynсCommandProgressManager(dataContext);
        }

        private void DropDataContext(SystemCredentialsModel dataContext)
        {
            dataContext.TestSystemCredentialsCommand.BeforeExecute -= TestCommandOnBeforeExecute;

            if (_progressManager != null)
            {
                _progressManager.Dispose();
                _progressManager = null;
            }
        }

        private void TestCommandOnBeforeExecute(object sender, CommandEventArgs e)
        {
            var command = sender as TestSystemCredentialsCommand;
            // The parameter is built from the credentials held by the command that raised the
            // event, replacing any parameter the caller passed.
            e.Parameter = new TestArgsModel(command.SystemCredentials);
        }

        private AsynсCommandProgressManager CreateAsynсCommandProgressManager(SystemCredentialsModel dataContext)
        {
            // The manager gets the test command, the owner window and a label. It also gets two
            // callbacks, each showing a message box owned by this window. On success the message
            // is formatted with the log-on label; on failure the full exception text is appended.
            return new AsynсCommandProgressManager(
                dataContext.TestSystemCredentialsCommand, Owner,
                Resource.Ui_TestDestinationLabel, () =>
                {
                    var msg = string.Format(Resource.Ui_TestSuccessMessage1, Resource.Ui_LogOnAsLabel);
                    MessageBox.Show(this, msg, Title,
                        MessageBoxButton.OK, MessageBoxImage.Information);
                }, exception =>
                {
                    string msg = string.Format(Resource.Ui_TestFailedMessage1, Resource.Ui_LogOnAsLabel) +
                                 Environment.NewLine + exception.GetFullText();
                    MessageBox.Show(this, msg, Title,
                        MessageBoxButton.OK, MessageBoxImage.Error);
                });
        }
        #endregion
    }
}
