/*
 * Connects a credentials model's commands to the dialogs and messages of this window. On the first
 * activation it subscribes weakly to the model's save, test and delete command events and its
 * property changes, then loads the credential list on a background task and selects the entry
 * given by CurrentCredentialsId. Choosing a server type reloads the list, and changing the
 * selection re-validates the bound input fields. Closing removes the subscriptions and resets
 * _shown. Handlers do their UI work through the Dispatcher, so they work whichever thread raises
 * the command events.
 */
using Net.Tortevik.PRINORA.Context.Model;
using Net.Tortevik.PRINORA.Context.Model.Common;
using Net.Tortevik.PRINORA.Context.Model.JobCredentials;
using Net.Tortevik.PRINORA.Context.Model.JobCredentials.Ext;
using Net.Tortevik.PRINORA.Context.Resources;
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using PRINORA.Channel.Contract.Tools;
using Net.Tortevik.SQLBackupAndFTP.Form.SimpleForm;
using Net.Tortevik.SQLBackupAndFTP.Form.Tools;
using NLog;
using Tortevik.SqlServerMeta;

namespace Net.Tortevik.SQLBackupAndFTP.Form {
    /// <summary>
    /// Interaction logic for JobCredentialsWindow1.xaml
    /// </summary>
    public partial class JobCredentialsWindow1 : Window {
        #region Public properties
        /// <summary>
        /// Id of the credentials to preselect after each load; it is set back to null when that
        /// entry is deleted, so selection then falls back to another item.
        /// </summary>
        public long? CurrentCredentialsId { get; set; }
        #endregion
        #region Events handlers
        private void JobCredentialsWindow_OnSourceInitialized(object sender, EventArgs e) {
            WindowTools.RemoveIcon(this);
        }
        /// <summary>
        /// Before the first activation this does nothing, because OnActivated subscribes to
        /// whatever context is present then; afterwards the subscriptions move from the old model
        /// to the new one.
        /// </summary>
        private void JobCredentialsWindow_OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e) {
            if (!_shown)
                return;
            var oldContext = e.OldValue as CredentialsModel;
            if (oldContext != null)
                DropDataContext(oldContext);
            var newContext = e.NewValue as CredentialsModel;
            if (newContext != null)
                SetDataContext(newContext);
        }
        /// <summary>
        /// Triggered after window activated
        /// </summary>
        /// <remarks>
        /// For initialization threat, which requre window activation. Like changing UI, etc
        /// </remarks>
        protected override void OnActivated(EventArgs e) {
            base.OnActivated(e);
            // Activation fires every time the window regains focus, so this guard keeps the
            // subscribe-and-load setup to once per showing.
            if (_shown)
                return;
            _shown = true;
            var model = DataContext as CredentialsModel;
            if (model != null) {
                SetDataContext(model);
                LoadCredentials();
                // An undefined server type opens the type list straight away to prompt a choice.
                if (model.ServerType.ServerType.Value == ServerType.Undefined)
                    ServerTypeComboBox.IsDropDownOpen = true;
            }
        }
        protected override void OnClosed(EventArgs e) {
            base.OnClosed(e);
            // With _shown false, later DataContext changes are ignored, and the handlers are
            // detached from the current model.
            _shown = false;
            var model = DataContext as CredentialsModel;
            if (model != null)
                DropDataContext(model);
        }
        #endregion

        #region Credentials logic
        private void SetDataContext(CredentialsModel dataContext) {
            // Weak handlers let the model's commands outlive the window without holding it in
            // memory; each AddHandler here must match a RemoveHandler in DropDataContext with the
            // same source, event and method, or a context swap leaves stale subscriptions.
            WeakEventManager<AbstractCommand, CommandEventArgs>.AddHandler(dataContext.SaveCredentialsCommand, nameof(dataContext.SaveCredentialsCommand.AfterExecute), DataContextOnSaved);
            WeakEventManager<AbstractCommand, CommandEventArgs>.AddHandler(dataContext.TestCredentialsCommand, nameof(dataContext.TestCredentialsCommand.BeforeExecute), TestCredentialsCommandOnBeforeExecute);
            WeakEventManager<AbstractCommand, CommandEventArgs>.AddHandler(dataContext.TestCredentialsCommand, nameof(dataContext.TestCredentialsCommand.AfterExecute), TestCredentialsCommandOnAfterExecute);
            WeakEventManager<AbstractCommand, CommandErrorEventArgs>.AddHandler(dataContext.TestCredentialsCommand, nameof(dataContext.TestCredentialsCommand.Error), TestCredentialsCommandOnError);
            WeakEventManager<AbstractCommand, CommandEventArgs>.AddHandler(dataContext.DeleteCredentialsCommand, nameof(dataContext.DeleteCredentialsCommand.BeforeExecute), DeleteCredentialsCommandOnBeforeExecute);
            WeakEventManager<DataModel, System.ComponentModel.PropertyChangedEventArgs>.AddHandler(dataContext, nameof(INotifyPropertyChanged.PropertyChanged), DataContextOnPropertyChanged);
        }
        private void DropDataContext(CredentialsModel dataContext) {
            WeakEventManager<AbstractCommand, CommandEventArgs>.RemoveHandler(dataContext.SaveCredentialsCommand, nameof(dataContext.SaveCredentialsCommand.AfterExecute), DataContextOnSaved);
            WeakEventManager<AbstractCommand, CommandEventArgs>.RemoveHandler(dataContext.TestCredentialsCommand, nameof(dataContext.TestCredentialsCommand.BeforeExecute), TestCredentialsCommandOnBeforeExecute);
            WeakEventManager<AbstractCommand, CommandEventArgs>.RemoveHandler(dataContext.TestCredentialsCommand, nameof(dataContext.TestCredentialsCommand.AfterExecute), TestCredentialsCommandOnAfterExecute);
            WeakEventManager<AbstractCommand, CommandErrorEventArgs>.RemoveHandler(dataContext.TestCredentialsCommand, nameof(dataContext.TestCredentialsCommand.Error), TestCredentialsCommandOnError);
            WeakEventManager<AbstractCommand, CommandEventArgs>.RemoveHandler(dataContext.DeleteCredentialsCommand, nameof(dataContext.DeleteCredentialsCommand.BeforeExecute), DeleteCredentialsCommandOnBeforeExecute);
            WeakEventManager<DataModel, System.ComponentModel.PropertyChangedEventArgs>.RemoveHandler(dataContext, nameof(INotifyPropertyChanged.PropertyChanged), DataContextOnPropertyChanged);
        }
        private void DataContextOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            switch (e.PropertyName) {
                case nameof(CredentialsModel.ServerType): {
                        var context = (CredentialsModel)sender;
                        // Only a defined server type triggers a reload; the selection is queued
                        // afterwards so it runs once the current dispatcher work has finished.
                        if (context.ServerType != null && context.ServerType.ServerType.Value != ServerType.Undefined) {
                            context.LoadCredentialsCommand.Execute(context.ServerType.ServerType.Value);
                            SelectCredentialsItem(Dispatcher, context, CurrentCredentialsId);
                        }
                    }
                    break;
                case nameof(CredentialsModel.SelectedId):
                    // Runs synchronously on the UI thread and re-validates the direct visual
                    // children of the settings content, one level deep only, without writing
                    // values back, so validation marks reflect the newly selected entry.
                    Dispatcher.Invoke(
                       () => {
                           if (SettingsControl.Content is DependencyObject logicalRoot) {
                               var count = VisualTreeHelper.GetChildrenCount(logicalRoot);
                               for (var i = 0; i < count; i++) {
                                   var descendant = VisualTreeHelper.GetChild(logicalRoot, i);
                                   if (descendant is TextBox textBox)
                                       textBox.GetBindingExpression(TextBox.TextProperty)?.ValidateWithoutUpdate();
                                   else if (descendant is ComboBox comboBox)
                                       comboBox.GetBindingExpression(ComboBox.TextProperty)?.ValidateWithoutUpdate();
                               }
                           }
                       }
                        , DispatcherPriority.Normal);
                    break;
            }
        }
        /// <summary>
        /// Picks the item to select in fallback order: the entry whose Id equals currentId, then
        /// the entry named ".", then the first entry; without currentId it takes the first one. For
        /// example, currentId 7 with no matching entry and no "." entry selects the first item, and
        /// an empty collection sets SelectedId to null.
        /// </summary>
        private static void SelectCredentialsItem(Dispatcher dispatcher, CredentialsModel dataContext, long? currentId) {
            dispatcher.InvokeAsync(
               () => {
                   CredentialsShortItemModel credentialsItem;
                   if (currentId.HasValue)
                       credentialsItem = dataContext.CredentialsCollection.FirstOrDefault(x => x.Id.HasValue && x.Id.Value == currentId.Value)
                          ?? dataContext.CredentialsCollection.FirstOrDefault(x => x.Name == ".") ?? dataContext.CredentialsCollection.FirstOrDefault();
                   else
                       credentialsItem = dataContext.CredentialsCollection.FirstOrDefault();
                   dataContext.SelectedId = credentialsItem?.Id;
               }
                , DispatcherPriority.Normal);
        }
        private void DataContextOnSaved(object sender, EventArgs e) {
            // Setting DialogResult closes the window and reports true to the ShowDialog caller.
            DialogResult = true;
        }
        private void TestCredentialsCommandOnBeforeExecute(object sender, CommandEventArgs e) {
            // The test arguments are built on the UI thread from the current selection and system
            // credentials; IsSucces null means no result yet, and the same object travels as the
            // command parameter to the after-execute and error handlers.
            var args = Dispatcher.Invoke(() => {
                var context = (CredentialsModel)DataContext;
                return new CredentialsTestArgsModel(context.SelectedCredentialsItem, context.SystemCredentials) {IsSucces = null};
            });
            e.Parameter = args;
            // BeginInvoke shows the modal progress window without blocking this handler, so the
            // command can run the test while that window, bound to the same arguments, is open.
            Dispatcher.BeginInvoke(new Action(() => new JobCredentialsTestProgressWindow {Owner = this, DataContext = e.Parameter }.ShowDialog()), Array.Empty<object>());
        }
        private void TestCredentialsCommandOnAfterExecute(object sender, CommandEventArgs e) {
            var args = e.Parameter as CredentialsTestArgsModel;
            // A cancelled test or one with no recorded outcome produces no message.
            if (args == null || args.IsCancelled)
                return;
            bool? isSuccess = args.IsSucces;
            if (isSuccess == null)
                return;
            Dispatcher.BeginInvoke(new Action(() => {
                // Falls back to the server type's long name when the entry has no name of its own.
                var name = args.CredentialsItem?.Name ?? args.CredentialsItem?.ServerType.LongName;
                if (!isSuccess.Value)
                    MessageBox.Show(this, string.Format(Resource.Ui_SqlTestFailedMessage2, name, args.ErrorMessage), Title, MessageBoxButton.OK, MessageBoxImage.Error);
                else
                    MessageBox.Show(this, string.Format(Resource.Ui_SqlTestSuccessfullyMessage1, name), Title, MessageBoxButton.OK, MessageBoxImage.Information);
            }), Array.Empty<object>());
        }
        private void TestCredentialsCommandOnError(object sender, CommandErrorEventArgs e) {
            var args = e.Parameter as CredentialsTestArgsModel;
            if (args == null || args.IsCancelled)
                return;
            // Uses the same failure text as a failed test, with the exception message in place of
            // the test's error text.
            Dispatcher.BeginInvoke(new Action(() => MessageBox.Show(this, string.Format(Resource.Ui_SqlTestFailedMessage2, args.CredentialsItem?.Name, e.Error?.Message), Title, MessageBoxButton.OK, MessageBoxImage.Error)), Array.Empty<object>());
            e.IsHandled = true;
        }
        private void DeleteCredentialsCommandOnBeforeExecute(object sender, CommandEventArgs e) {
            // Only a saved entry, one with an Id, can be deleted; anything else cancels the
            // command.
            if (DataContext is CredentialsModel dataContext && dataContext.SelectedCredentialsItem?.Id != null) {
                // The confirmation defaults to Cancel, and the handler waits for the user's answer
                // before deciding whether the deletion goes ahead.
                var task = Dispatcher.BeginInvoke((Func<CredentialsModel, MessageBoxResult>)(context => {
                    var selectedCredentials = context.SelectedCredentialsItem;
                    return MessageBox.Show(this, string.Format(Resource.UI_ConnectionDeleteRequestText2, selectedCredentials.Name, selectedCredentials.ServerType.Name), Title, MessageBoxButton.OKCancel, MessageBoxImage.Question, MessageBoxResult.Cancel);
                }), DispatcherPriority.Normal, dataContext);
                task.Wait();
                var result = (MessageBoxResult)task.Result;
                e.IsCancelled = result == MessageBoxResult.Cancel;
                // Deleting the entry that CurrentCredentialsId points to clears it, so the next
                // selection does not look for a removed Id.
                if (!e.IsCancelled && dataContext.SelectedId == CurrentCredentialsId)
                    CurrentCredentialsId = null;
            }
            else
                e.IsCancelled = true;
        }
        private void LoadCredentials() {
            // Loads on a thread-pool task with the DataContext captured at call time as the state;
            // the one-shot handler is attached before Execute so the completion is not missed, and
            // it detaches itself before selecting so later loads do not run this selection again.
            Task.Factory.StartNew(myContext => {
                var dataContext = myContext as CredentialsModel;
                if (dataContext != null) {
                    EventHandler<CommandEventArgs> handler = null;
                    handler = (sender, args) => {
                        dataContext.LoadCredentialsCommand.AfterExecute -= handler;
                        SelectCredentialsItem(Dispatcher, dataContext, CurrentCredentialsId);
                    };
                    dataContext.LoadCredentialsCommand.AfterExecute += handler;
                    dataContext.LoadCredentialsCommand.Execute(null);
                }
            }, DataContext).ContinueWith(task => {
                // The continuation runs only on a fault and shows the aggregated exception.
                if (task.Exception != null)
                    App.ShowErrorMessage(task.Exception);
            }, TaskContinuationOptions.OnlyOnFaulted);
        }
        #endregion

        #region Examples
        private void CommandLineExampleButton_OnClick(object sender, RoutedEventArgs e) {
            var dataContext = DataContext as CredentialsModel;
            if (dataContext != null) {
                // Nothing happens unless an entry is selected and can be converted to service
                // info.
                var selectedCredentials = dataContext.SelectedCredentialsItem?.ToServiceInfo();
                if (selectedCredentials != null) {
                    // The example text comes from the channel handler and is shown in a modal
                    // window only when it is non-empty.
                    var commines = AppModel.Instance.AppController.ChannelHandler.RunF(x => x.GetCommantLineExample(selectedCredentials));
                    if (!string.IsNullOrEmpty(commines))
                        new TextMessageWindow {
                            Owner = this,
                            Title = Resource.Ui_ConnectionCommandLineExampleTitle,
                            MessageIcon = IconType.Info,
                            Message = commines
                        }.ShowDialog();
                }
            }
        }
        #endregion

        /// <summary>
        /// True between the first activation and closing; it gates both the one-time setup and the
        /// handling of DataContext changes.
        /// </summary>
        private bool _shown;
        public JobCredentialsWindow1() {
            InitializeComponent();
        }
    }
}
