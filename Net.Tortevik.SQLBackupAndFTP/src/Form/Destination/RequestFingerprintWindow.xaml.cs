/*
 * Dialog that requests a fingerprint as soon as it first appears and lets the user confirm only
 * after that request has finished. On first activation it queues Request, which starts the
 * RequestFingerprintCommand asynchronously on the bound RequestFingerprintModel. The window
 * listens to that command's AfterExecute through a weak event, so the model does not keep the
 * window alive, and it then re-queries command state so the OK command can turn on. Cancel is
 * always available, and OK and Cancel close the dialog with true or false.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Net.Tortevik.PRINORA.Context.Model.Common;
using Net.Tortevik.PRINORA.Context.Model.Destination;
using Net.Tortevik.PRINORA.Context.Model.Destination.Command;
using Net.Tortevik.PRINORA.Context.Model.Progress;

namespace Net.Tortevik.SQLBackupAndFTP.Form.Destination
{
    /// <summary>
    /// Interaction logic for RequestFingerprintWindow.xaml
    /// </summary>
    public partial class RequestFingerprintWindow
    {
        public RequestFingerprintWindow()
        {
            InitializeComponent();
        }

        #region Ok command

        /// <summary>
        /// OK is enabled only when the command parameter is a RequestFingerprintModel whose
        /// ProgressStatus is Finished; with no model, or while the request is still running, it
        /// stays disabled.
        /// </summary>
        private void OkCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            var args = e.Parameter as RequestFingerprintModel;
            e.CanExecute = args != null && args.ProgressStatus == ProgressStatus.Finished;
        }

        private void OkCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            DialogResult = true;
        }

        #endregion

        #region Cancel command

        private void CancelCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void CancelCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            DialogResult = false;
        }

        #endregion

        private bool _shown;

		/// <summary>
		/// _shown makes the request start once per showing rather than on every activation, and
		/// Window_Closed clears it. BeginInvoke queues Request at Normal priority, so it runs after
		/// this activation handler has returned rather than inside it.
		/// </summary>
		private void Window_Activated(object sender, EventArgs e)
		{
			if (!_shown)
			{
				_shown = true;

				Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
				{
					Request();
				}));
			}
		}

        private void Window_Closed(object sender, EventArgs e)
        {
            _shown = false;
        }

        /// <summary>
        /// Moves the AfterExecute subscription from the old model's command to the new one, so only
        /// the current DataContext's request can refresh the OK state.
        /// </summary>
        private void Window_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var oldDataContext = e.OldValue as RequestFingerprintModel;
            if (oldDataContext != null)
            {
                WeakEventManager<RequestFingerprintCommand, CommandEventArgs>.RemoveHandler(oldDataContext.RequestFingerprintCommand, "AfterExecute",
                                                                                            RequestFingerprintCommand_AfterExecute);
            }

            var dataContext = e.NewValue as RequestFingerprintModel;
            if (dataContext != null)
            {
                WeakEventManager<RequestFingerprintCommand, CommandEventArgs>.AddHandler(dataContext.RequestFingerprintCommand, "AfterExecute",
                                                                                         RequestFingerprintCommand_AfterExecute);
            }
        }

        /// <summary>
        /// WPF re-evaluates CanExecute on its own mainly after input events, so without
        /// InvalidateRequerySuggested the OK button could stay disabled after the request finishes.
        /// The call is queued to the window's Dispatcher because the event may be raised off the UI
        /// thread.
        /// </summary>
        private void RequestFingerprintCommand_AfterExecute(object sender, CommandEventArgs e)
        {
            Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
            {
                CommandManager.InvalidateRequerySuggested();
            }));
        }

        /// <summary>
        /// The result of ExecuteAsync is not awaited here; the window learns of completion only
        /// through AfterExecute.
        /// </summary>
        private void Request()
        {
            var dataContext = DataContext as RequestFingerprintModel;
            if (dataContext != null)
            {
                dataContext.RequestFingerprintCommand.ExecuteAsync(dataContext);
            }
        }
    }
}
