/*
 * Lets the user start a job by hand from the header and cancels an unfinished job-name edit once
 * focus has been gone for a while. A run click first asks BeforeRun subscribers for job settings
 * and falls back to the DataContext. It then finds the job item with the same JobId in the
 * settings' job list and executes that item's run command. Any failure on this path is logged and
 * shown to the user. The lost-focus handler waits one second off the UI thread, then checks focus
 * again on the dispatcher before cancelling the edit.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using NLog;
using Net.Tortevik.PRINORA.Context.Events;
using Net.Tortevik.PRINORA.Context.Model.Job;
using Net.Tortevik.PRINORA.Context.Resources;
using Net.Tortevik.SQLBackupAndFTP.Control.Common;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Job.Common
{
    /// <summary>
    /// Логика взаимодействия для JobHeaderControl.xaml
    /// </summary>
    public partial class JobHeaderControl
    {
        /// <summary>
        /// Перед ручным запуском задания по нажатию кнопки; позволяет указать настройки задания
        /// </summary>
        public event EventHandler<FuncEventArgs<BaseJobSettingsModel>> BeforeRun;

        /// <summary>
        /// Returns null when nothing is subscribed; the caller then falls back to the DataContext,
        /// as it also does when a handler leaves Value empty.
        /// </summary>
        private FuncEventArgs<BaseJobSettingsModel> RaiseBeforeRun()
        {
            // Copying the delegate to a local means an unsubscribe between the null check and the
            // call cannot leave a null to invoke.
            var beforeRun = BeforeRun;

            if (beforeRun == null)
                return null;

            var args = new FuncEventArgs<BaseJobSettingsModel>();
            beforeRun(this, args);

            return args;
        }

        private static Logger Log
        {
            get { return LogManager.GetCurrentClassLogger(); }
        }

        public JobHeaderControl()
        {
            InitializeComponent();
        }

        private void JobNameTextEditBlock_OnLostFocus(object sender, RoutedEventArgs e)
        {
            var editor = sender as TextEditBlock;

            // Nothing to cancel if the editor is not editing, or if it still has focus.
            if (editor.State != TextEditBlockState.Editing || editor.IsFocused)
                return;

            Task.Factory
                .StartNew(() =>
                          {
                              // Sleeping on a pool thread keeps the UI responsive and gives the
                              // user a second to click back into the editor before the edit is
                              // dropped.
                              System.Threading.Thread.Sleep(1000);

                              editor.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal,
                                                       new Action(() =>
                                                                  {
                                                                      // The check is repeated after the delay, now also
                                                                      // counting keyboard focus on child elements, because
                                                                      // editing may have resumed meanwhile.
                                                                      if (editor.State != TextEditBlockState.Editing ||
                                                                          editor.IsFocused || editor.IsKeyboardFocusWithin)
                                                                          return;

                                                                      // SetCurrentValue changes the state without
                                                                      // replacing a binding or style value set on
                                                                      // StateProperty.
                                                                      editor.SetCurrentValue(
                                                                          TextEditBlock.StateProperty,
                                                                          TextEditBlockState.Cancelled);
                                                                  }));
                          });
        }

        private void RunJobOnClick(object sender, RoutedEventArgs e)
        {
            Log.Debug("RunJobOnClick");

            try
            {
                // Settings supplied by a BeforeRun handler take priority; with no handler or a
                // null Value, the DataContext is used if it is a BaseJobSettingsModel, otherwise
                // the result is null.
                var jobSettings = RaiseBeforeRun()?.Value ?? this.DataContext as BaseJobSettingsModel;

                if (jobSettings != null)
                {
                    // If several items share the JobId, the first one is run.
                    var jobItem = jobSettings.JobItems.Jobs.FirstOrDefault(model => model.JobId == jobSettings.JobId);

                    if (jobItem == null)
                    {
                        // Missing items are thrown rather than silently skipped, so the catch
                        // below shows the resource message to the user.
                        throw new InvalidOperationException(Resource.Ui_JobItemNotFoundErrorMessage);
                    }

                    jobItem.RunJobCommand.Execute(jobItem.JobId);
                }
                else
                {
                    throw new InvalidOperationException(Resource.Ui_JobSettingsIsNullErrorMessage);
                }
            }
            catch (Exception error)
            {
                Log.Error(error, "RunJobOnClick");
                App.ShowErrorMessage(error);
            }
        }
    }
}
