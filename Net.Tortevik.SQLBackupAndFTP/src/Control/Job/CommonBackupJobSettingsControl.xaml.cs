/*
 * Hosts the backup-job settings editor and keeps the edited job saved: ModelWatcher instances
 * track the job's meta info, job info, schedule, credentials and common settings, and
 * CheckAndSaveJobInfo saves each part whose watcher reports a change. Saves are triggered when the
 * DataContext switches, before another job loads, before a run, when the main window closes, on
 * schedule changes, and every 30 seconds by a timer. SetDataContext and DropDataContext add and
 * remove the same event handlers, so each context is unsubscribed before the next one is wired.
 * CheckJobCustomization shows one setup hint at a time, in the order server connection, databases,
 * destinations.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using Net.Tortevik.PRINORA.Context.Events;
using Net.Tortevik.PRINORA.Context.Model;
using Net.Tortevik.PRINORA.Context.Model.Common;
using Net.Tortevik.PRINORA.Context.Model.Job;
using Net.Tortevik.PRINORA.Context.Model.Job.Common;
using Net.Tortevik.PRINORA.Context.Model.Job.JobInfo;
using Net.Tortevik.PRINORA.Context.Model.Job.JobInfo.Dbms;
using Net.Tortevik.PRINORA.Context.Model.Job.JobInfo.Email;
using Net.Tortevik.PRINORA.Context.Model.JobCredentials;
using Net.Tortevik.PRINORA.Context.Resources;
using Net.Tortevik.PRINORA.Context.Watcher;
using Net.Tortevik.SQLBackupAndFTP.Control.Job.Common;
using Net.Tortevik.SQLBackupAndFTP.Control.Job.JobDetail;
using Net.Tortevik.SQLBackupAndFTP.Control.Job.JobSettingsDetail.Common;
using Net.Tortevik.SQLBackupAndFTP.Form.Ext;
using NLog;
using Tortevik.SqlServerMeta;
using Xceed.Wpf.Toolkit;
using MessageBox = System.Windows.MessageBox;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Job;

public partial class CommonBackupJobSettingsControl {
    #region Fields

    /// <summary>
    /// Set only by CustomizeNewJob; when true, each new BackupJobSettingsModel context also runs
    /// CustomizeJob after the dispatcher queue drains.
    /// </summary>
    private bool? _isJobCustomizing;
    /// <summary>
    /// Server type captured when the connection dialog opens, compared after selection to decide
    /// whether the job settings must be reloaded and backup options reset.
    /// </summary>
    private ServerType? _oldServerType;
    /// <summary>
    /// Popup opened from the destinations control, closed by JobSettingsScrollViewerOnScrollChanged
    /// when the settings view scrolls.
    /// </summary>
    private Popup _openedPopup;
    private ModelWatcher _jobInfoWatcher;
    private ModelWatcher _scheduleInfoWatcher;
    private ModelWatcher _jobMetaInfoWatcher;
    private ModelWatcher _jobCredentialsWatcher;
    private ModelWatcher _jobCommonSettingsWatcher;
    /// <summary>
    /// Shared by the lazy creation of JobTimer and the schedule-save guard in
    /// ScheduleInfoWatcherOnPropertyChanged.
    /// </summary>
    private readonly object _padLock = new();
    /// <summary>
    /// Set while a schedule-triggered save runs, so overlapping schedule change events skip instead
    /// of saving again.
    /// </summary>
    private bool _isProgressUpdatedSchedulePointInfo;
    /// <summary>
    /// Volatile because JobTimer reads it outside the lock in its double-checked creation, and the
    /// timer's Disposed handler resets it from another thread.
    /// </summary>
    private volatile Timer _jobTimer;

    #endregion

    #region Constructors

    public CommonBackupJobSettingsControl() => InitializeComponent();

    #endregion

    #region Public methods

    /// <summary>
    /// Marks the control as customizing before the create command runs, so the new job's
    /// DataContext change prompts for the missing settings.
    /// </summary>
    public void CustomizeNewJob(JobItemsModel jobItems) {
        _isJobCustomizing = true;
        jobItems.CreateJobCommand.Execute(JobType.Backup);
    }

    #endregion

    #region Private methods

    /// <summary>
    /// Saves a job that has no id yet, then opens the SQL server dialog if no credentials are
    /// chosen; does nothing without a BackupJobSettingsModel.
    /// </summary>
    private void CustomizeJob(BackupJobSettingsModel dataContext = null) {
        var model = dataContext ?? DataContext as BackupJobSettingsModel;
        if (model == null) return;
        if (model.JobId == null) CheckAndSaveJobInfo();
        if (model.JobCredentials?.Id == null) JobServerConnectionControl.ExecSelectSqlServerDialog();
    }

    /// <summary>
    /// Allows the database dialog only when credentials exist; otherwise e.Result stays false and a
    /// warning is shown instead.
    /// </summary>
    private void JobSelectDatabasesControl_DialogCreating(object sender, Func1EventArgs<Boolean, IWithDatabaseItems> e) {
        if (DataContext is not BackupJobSettingsModel model) return;
        e.Result = model.JobCredentials.Id != null;
        if (!e.Result) MessageBoxExt.ShowMessageBox(this, Resource.Exc_NoSqlConnectionMessage, model.JobName, MessageBoxButton.OK, MessageBoxImage.Warning);
    }

    private void JobSelectDatabasesControl_DatabaseItemsSelected(object sender, Action3EventArgs<bool?, IWithDatabaseItems, DatabaseItemsModel> e) {
        if (e.Argument1 == true) {
            // Replaces the collection with only the checked databases, so unselected entries are
            // not stored with the job.
            e.Argument3.Databases = new ObservableCollection<DatabaseModel>(
                e.Argument3.Databases.Where(x => x.IsSelected));
            e.Argument2.DatabaseItems = e.Argument3;
            (DataContext as BackupJobSettingsModel)?.JobInfo.SaveJobInfoCommand.Execute();
        }

        // Runs after cancel as well, so the hint state is refreshed either way.
        CheckJobCustomization();
    }

    private void JobServerConnectionControl_DialogCreated(object sender, Action1EventArgs<Window> e) {
        // Recorded before the dialog is used, so ServerConnectionSelected can tell whether the
        // server type changed.
        _oldServerType = (DataContext as BackupJobSettingsModel)?.JobCredentials.ServerType.Value;
        // Each time the dialog window is activated the hints are recomputed.
        e.Value.Activated += (s1, e1) => CheckJobCustomization();
    }

    private void JobServerConnectionControl_ServerConnectionSelected(object sender, Action3EventArgs<bool?, IWithJobCredentials, CredentialsShortItemModel> e) {
        if (e.Argument1 == true) {
            var credentialsShortItemModel = e.Argument3;
            if (credentialsShortItemModel?.Id != null) e.Argument2.JobCredentials?.SaveJobCredentialsCommand.Execute(credentialsShortItemModel);
            if (DataContext is BackupJobSettingsModel dataContext) {
                // Rebuilds the detail panel for the new server type only when a real credentials
                // entry was chosen.
                if (credentialsShortItemModel?.Id != null) LoadDetailJobSettings(e.Argument3.ServerType.Value);
                // With no selection the comparison uses the default ServerType; any difference
                // reloads the current job, which must be present in Jobs, and resets its backup
                // options to defaults.
                if (_oldServerType != (credentialsShortItemModel?.ServerType.Value ?? default)) {
                    dataContext.JobItems.LoadJobSettingsCommand.Execute(dataContext.JobItems.Jobs.First(x => x.JobId == dataContext.JobId));
                    (dataContext.JobItems.OpenedJob.JobInfo as JobInfoModel)?.BackupOptions?.ResetToDefaults.Execute();
                }
            }
        }
        CheckJobCustomization();
    }

    /// <summary>
    /// The detail panel is server-type specific, so it is replaced whenever the type may have
    /// changed.
    /// </summary>
    private void LoadDetailJobSettings(ServerType serverType) => LoadDetailGrid(new CommonDetailJobSettingsControl(serverType));

    /// <summary>
    /// Pending edits are saved before a run, and the saved model is handed back to the header.
    /// </summary>
    private void JobHeaderControl_OnBeforeRun(object sender, FuncEventArgs<BaseJobSettingsModel> e) => e.Value = CheckAndSaveJobInfo();

    private void RootGrid_OnLoaded(object sender, RoutedEventArgs e) => MoreOrLessSettingsLinkCheckBox.IsChecked = false;

    /// <summary>
    /// Leaves exactly one child in DetailGrid; with no argument it falls back to
    /// SqlJobSettingsControl.
    /// </summary>
    private void LoadDetailGrid(UIElement objectDetail = null) {
        var gridUiElementCollection = DetailGrid.Children;
        gridUiElementCollection.Clear();
        gridUiElementCollection.Add(objectDetail ?? new SqlJobSettingsControl());
    }

    private void SqlJobScheduleControl_OnExecSelectSqlServerDialog(object sender, Func1EventArgs<Boolean?, BackupJobSettingsModel> e) => e.Result = JobServerConnectionControl.ExecSelectSqlServerDialog();

    /// <summary>
    /// A confirmed schedule window replaces the watched schedule model; a cancelled one leaves it
    /// untouched.
    /// </summary>
    private void SqlJobScheduleControl_OnAfterScheduleWindowClosed(object sender, Action2EventArgs<Boolean?, PRINORA.Context.Model.Job.Schedule.ScheduleInfoModel> e) {
        if (e.Argument1 == true) ScheduleInfoWatcher.Model = e.Argument2;
    }

    private void JobNotificationsControl_OnGetterEmailSettings(object sender, Func1EventArgs<EmailInfoModel, BaseJobSettingsModel> e) => e.Result = (e.Argument as BackupJobSettingsModel)?.JobInfo.EmailInfo;

    private void JobNotificationsControl_OnSetterEmailAdvancedSettings(object sender, Action2EventArgs<BaseJobSettingsModel, EmailAdvancedSettingsModel> e) {
        if (e.Argument1 is BackupJobSettingsModel model) model.JobInfo.EmailInfo.EmailAdvancedSettings = e.Argument2;
    }

    /// <summary>
    /// While a destination popup is open, scrolling the settings view closes it, so the popup
    /// doesn't stay detached from its anchor.
    /// </summary>
    private void JobDestinationsControl_OnPopupOpened(object sender, EventArgs e) {
        var popup = sender as Popup;
        _openedPopup = popup;
        JobSettingsScrollViewer.ScrollChanged += JobSettingsScrollViewerOnScrollChanged;
        CheckJobCustomization();
    }

    /// <summary>
    /// Unhooks the scroll handler added on open, so it is attached only while a popup is open.
    /// </summary>
    private void JobDestinationsControl_OnPopupClosed(object sender, EventArgs e) {
        _openedPopup = null;
        JobSettingsScrollViewer.ScrollChanged -= JobSettingsScrollViewerOnScrollChanged;
        CheckJobCustomization();
    }

    private void JobSettingsScrollViewerOnScrollChanged(object sender, ScrollChangedEventArgs e) {
        // ScrollChanged bubbles from nested scroll viewers; the Source check reacts only to the
        // outer settings viewer.
        if (_openedPopup != null && Equals(e.Source, JobSettingsScrollViewer)) _openedPopup.IsOpen = false;
    }

    /// <summary>
    /// Not forced, so the hints update only if the window is active or no window is found.
    /// </summary>
    private void JobDestinationsControl_OnDestinationSettingsWindowActivated(object sender, EventArgs e) {
        var model = DataContext as BackupJobSettingsModel;
        CheckJobCustomization(model, false);
    }

    private void JobDestinationsControl_OnAfterSelectDestinationType(object sender, Action1EventArgs<bool?> e) {
        // Only a cancelled or undecided destination choice refreshes the hints here.
        if (e.Value != true) {
            var model = DataContext as BackupJobSettingsModel;
            CheckJobCustomization(model, false);
        }
    }

    /// <summary>
    /// The old context is saved and unhooked only when it has JobItems, matching the condition
    /// under which SetDataContext hooked it.
    /// </summary>
    private void BackupJobSettingsControl_OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e) {
        if (e.OldValue is BackupJobSettingsModel { JobItems: not null } oldDataContext) {
            CheckAndSaveJobInfo();
            DropDataContext(oldDataContext);
        }
        if (e.NewValue != null)
            switch (e.NewValue) {
                case BackupJobSettingsModel dataContext:
                    // Every watcher is pointed at the new model before handlers are attached, so
                    // changes are tracked against the new job only.
                    JobMetaInfoWatcher.Model = dataContext;
                    JobInfoWatcher.Model = dataContext.JobInfo;
                    ScheduleInfoWatcher.Model = dataContext.ScheduleInfo;
                    JobCredentialsWatcher.Model = dataContext.JobCredentials;
                    JobCommonSettingsWatcher.Model = AppModel.Instance.JobCommonSettings;
                    if (dataContext.JobItems != null) SetDataContext(dataContext);
                    // Deferred through the dispatcher so customization runs after the binding
                    // update finishes.
                    if (_isJobCustomizing == true) Dispatcher.BeginInvoke(() => CustomizeJob(dataContext));
                    // Without credentials the detail panel defaults to LocalSqlServer settings.
                    LoadDetailJobSettings(dataContext.JobCredentials?.ServerType.Value ?? ServerType.LocalSqlServer);
                    break;
            }
    }

    /// <summary>
    /// Each subscription here has a matching removal in DropDataContext; adding one without the
    /// other would leave handlers on a job that is no longer shown.
    /// </summary>
    private void SetDataContext(BackupJobSettingsModel dataContext) {
        dataContext.JobItems.LoadJobSettingsCommand.BeforeExecute += LoadJobSettingsCommand_BeforeExecute;
        dataContext.JobItems.LoadJobSettingsCommand.AfterExecute += LoadJobSettingsCommand_AfterExecute;
        ScheduleInfoWatcher.PropertyChanged += ScheduleInfoWatcherOnPropertyChanged;
        JobMetaInfoWatcher.PropertyChanged += JobMetaInfoWatcherOnModelStatusChanged;
        JobCredentialsWatcher.PropertyChanged += JobCredentialsWatcherOnPropertyChanged;
        JobInfoWatcher.PropertyChanged += JobInfoWatcherOnPropertyChanged;
        dataContext.JobCredentials.PropertyChanged += JobCredentialsPropertyChanged;
        dataContext.PropertyChanged += DataContext_PropertyChanged;
        // Forced so the hints are computed even if the window isn't active yet.
        CheckJobCustomization(dataContext, true);
        Application.Current.MainWindow.Closing += MainWindowOnClosing;
        // The periodic autosave timer is not started in the designer.
        if (!DesignerProperties.GetIsInDesignMode(this)) JobTimer.Start();
    }

    private void MainWindowOnClosing(object sender, CancelEventArgs e) => CheckAndSaveJobInfo();

    private void LoadJobSettingsCommand_BeforeExecute(object sender, CommandEventArgs e) => CheckAndSaveJobInfo();

    /// <summary>
    /// Stops the autosave first so the timer can't save while handlers are being removed.
    /// </summary>
    private void DropDataContext(BackupJobSettingsModel dataContext) {
        if (!DesignerProperties.GetIsInDesignMode(this)) JobTimer.Stop();
        ScheduleInfoWatcher.PropertyChanged -= ScheduleInfoWatcherOnPropertyChanged;
        JobMetaInfoWatcher.PropertyChanged -= JobMetaInfoWatcherOnModelStatusChanged;
        JobCredentialsWatcher.PropertyChanged -= JobCredentialsWatcherOnPropertyChanged;
        JobInfoWatcher.PropertyChanged -= JobInfoWatcherOnPropertyChanged;
        dataContext.JobItems.LoadJobSettingsCommand.AfterExecute -= LoadJobSettingsCommand_AfterExecute;
        dataContext.JobItems.LoadJobSettingsCommand.BeforeExecute -= LoadJobSettingsCommand_BeforeExecute;
        dataContext.JobCredentials.PropertyChanged -= JobCredentialsPropertyChanged;
        dataContext.PropertyChanged -= DataContext_PropertyChanged;
        Application.Current.MainWindow.Closing -= MainWindowOnClosing;
    }

    /// <summary>
    /// If the job being loaded was deleted, shows an error owned by the host window when one
    /// exists, otherwise an unowned box.
    /// </summary>
    private void LoadJobSettingsCommand_AfterExecute(object sender, CommandEventArgs e) {
        if (e.Parameter is JobItemModel { IsDeleted: true }) {
            var window = Window.GetWindow(this);
            if (window == null) MessageBox.Show(Resource.Ui_JobNotFoundErrorMessage, string.Empty, MessageBoxButton.OK, MessageBoxImage.Hand);
            else MessageBox.Show(window, Resource.Ui_JobNotFoundErrorMessage, window.Title, MessageBoxButton.OK, MessageBoxImage.Hand);
        }
    }

    /// <summary>
    /// Meta info such as the job name is saved as soon as its watcher reports a change.
    /// </summary>
    private void JobMetaInfoWatcherOnModelStatusChanged(object sender, EventArgs eventArgs) => (DataContext as BackupJobSettingsModel)?.SaveJobMetaInfoCommand.Execute();

    private void JobInfoWatcherOnPropertyChanged(object sender, PropertyChangedEventArgs e) {
        CheckJobCustomization();
        // Changing IsCopyOnly flags the schedule as changed, so the next CheckAndSaveJobInfo also
        // saves the schedule.
        if (e.PropertyName == nameof(JobInfoModel.IsCopyOnly)) ScheduleInfoWatcher.IsModelStatusChanged = true;
    }

    /// <summary>
    /// Saves on a pool thread; the flag is checked before and inside the lock, so concurrent events
    /// skip while one save runs, and the finally clears the flag even when the save throws.
    /// </summary>
    private void ScheduleInfoWatcherOnPropertyChanged(object sender, PropertyChangedEventArgs e) => Task.Factory.StartNew(() => {
        if (!_isProgressUpdatedSchedulePointInfo)
            lock (_padLock) {
                if (!_isProgressUpdatedSchedulePointInfo)
                    try {
                        _isProgressUpdatedSchedulePointInfo = true;
                        CheckAndSaveJobInfo();
                    } finally {
                        _isProgressUpdatedSchedulePointInfo = false;
                    }
            }
    }).ContinueWith(t => {
        // Only faulted tasks reach here; the exception is logged instead of going unobserved.
        if (t.Exception != null) Log.Error(t.Exception, nameof(ScheduleInfoWatcherOnPropertyChanged));
    }, TaskContinuationOptions.OnlyOnFaulted);

    private void JobCredentialsWatcherOnPropertyChanged(object sender, PropertyChangedEventArgs e) {
        // Only a change of the credentials Id affects the server hint, so other property changes
        // are ignored.
        if (e.PropertyName == nameof(CredentialsShortItemModel.Id)) CheckJobCustomization();
    }

    private void ScheduleSettingsGrid_OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e) => SqlJobScheduleControl.ScheduleHintCanvas.Visibility = Visibility.Collapsed;

    /// <summary>
    /// Check job attention text visibility of attention
    /// </summary>
    private void CheckJobCustomization(BackupJobSettingsModel dataContext = null, bool force = false) {
        // Evaluated per call, so the logger is not kept in a field.
        static Logger Log() => LogManager.GetCurrentClassLogger();

        Log().Debug($"{nameof(this.CheckJobCustomization)}. DataContext: \"{dataContext}\"; Force: \"{force}\"");
        // Queued to the dispatcher so hint canvases are touched on the UI thread and after pending
        // layout and binding work.
        this.Dispatcher.BeginInvoke(
            DispatcherPriority.Normal,
            (Action)(() => {
                var serverHintCanvas = this.JobServerConnectionControl.SqlConnectionHintCanvas;
                var databasesHintCanvas = this.JobSelectDatabasesControl.DatabasesHintCanvas;
                var destinationsHintCanvas = this.JobDestinationsControl.DestinationsHintCanvas;
                // When a window is found its IsActive decides and force is ignored; force matters
                // only when the control has no window.
                if (Window.GetWindow(this)?.IsActive ?? force) {
                    var model = dataContext ?? this.DataContext as BackupJobSettingsModel;
                    if (model != null) {
                        // Example: Id set and ServerType not Undefined collapses this hint; with
                        // no Id it shows and hides the other two, leaving one visible hint.
                        serverHintCanvas.Visibility = model.JobCredentials?.Id != null && model.JobCredentials.ServerType.Value != ServerType.Undefined ? Visibility.Collapsed : Visibility.Visible;
                        if (serverHintCanvas.Visibility == Visibility.Visible) {
                            databasesHintCanvas.Visibility = Visibility.Collapsed;
                            destinationsHintCanvas.Visibility = Visibility.Collapsed;

                            return;
                        }

                        // Shown when AllNonSystemDatabases is false and no databases are listed,
                        // e.g. a job with a connection but zero databases.
                        databasesHintCanvas.Visibility = model.JobInfo.DatabaseItems.AllNonSystemDatabases || model.JobInfo.DatabaseItems.Databases.Count() > 0 ? Visibility.Collapsed : Visibility.Visible;
                        if (databasesHintCanvas.Visibility == Visibility.Visible) {
                            destinationsHintCanvas.Visibility = Visibility.Collapsed;

                            return;
                        }

                        // Shown only when there are no destinations and the new-destination button
                        // isn't checked.
                        destinationsHintCanvas.Visibility = model.DestinationItems.JobDestinationItems.Count <= 0 && !this.JobDestinationsControl.SelectNewDestinaitonButton.IsChecked.GetValueOrDefault() ? Visibility.Visible : Visibility.Collapsed;
                    }
                    else {
                        // Without a model all hints are hidden.
                        serverHintCanvas.Visibility = databasesHintCanvas.Visibility = destinationsHintCanvas.Visibility = Visibility.Collapsed;
                    }
                }
            })
        );
        Log().Debug($"{nameof(this.CheckJobCustomization)}. Return");
    }

    /// <summary>
    /// Only starts from None, so calls during a running cycle don't restart it; the status moves
    /// None, Progress, then Save after 2 seconds, then None after 2 more.
    /// </summary>
    private void SendSaveJobSignal() {
        var selectJob = AppModel.Instance.JobItems.SelectedJob;
        if (selectJob.SaveJobStatus.Value == SaveJobState.None) {
            selectJob.SaveJobStatus = SaveJobState.Progress;
            Task.Factory.StartNew(async () => {
                await Task.Delay(2000);
                Dispatcher.BeginInvoke(() => {
                    selectJob.SaveJobStatus = SaveJobState.Save;
                });
                await Task.Delay(2000);
                Dispatcher.BeginInvoke(() => {
                    selectJob.SaveJobStatus = SaveJobState.None;
                });
            });
        }
    }
    /// <summary>
    /// Flushes the focused editor, then saves each part whose watcher is flagged, clearing the flag
    /// after its save; a model not found in Jobs saves nothing but is still returned.
    /// </summary>
    private BaseJobSettingsModel CheckAndSaveJobInfo() {
        UpdateDataContext();

        var jobSettingsModel = JobMetaInfoWatcher.Model as BaseJobSettingsModel;

        if (jobSettingsModel?.JobItems.Jobs.Any(x => x.JobId == jobSettingsModel.JobId) == true) {
            // For a job without an id every part is saved, regardless of the change flags.
            var isNewJob = jobSettingsModel.JobId == null;

            if (isNewJob || JobMetaInfoWatcher.IsModelStatusChanged) {
                jobSettingsModel.SaveJobMetaInfoCommand.Execute();
                JobMetaInfoWatcher.IsModelStatusChanged = false;
                SendSaveJobSignal();
            }

            if (isNewJob || JobInfoWatcher.IsModelStatusChanged) {
                (JobInfoWatcher.Model as JobInfoModel)?.SaveJobInfoCommand.Execute();
                JobInfoWatcher.IsModelStatusChanged = false;
                SendSaveJobSignal();
            }

            if (isNewJob || ScheduleInfoWatcher.IsModelStatusChanged) {
                (ScheduleInfoWatcher.Model as PRINORA.Context.Model.Job.Schedule.ScheduleInfoModel)?.SaveScheduleCommand.Execute();
                ScheduleInfoWatcher.IsModelStatusChanged = false;
                SendSaveJobSignal();
            }

            if (isNewJob || JobCommonSettingsWatcher.IsModelStatusChanged) {
                var jobCommonSettingsModel = JobCommonSettingsWatcher.Model as JobCommonSettingsModel;
                jobCommonSettingsModel?.SaveJobCommonSettingsCommand.Execute(jobCommonSettingsModel);
                JobCommonSettingsWatcher.IsModelStatusChanged = false;
                SendSaveJobSignal();
            }
        }

        return jobSettingsModel;
    }

    /// <summary>
    /// Pushes the focused TextBox or DateTimeUpDown value to its source, since those bindings may
    /// not have updated yet while the control keeps focus.
    /// </summary>
    private void UpdateDataContext() {
        // Keyboard focus is read only on an STA thread; on timer and task threads the flush is
        // skipped and the last committed values are saved.
        if (System.Threading.Thread.CurrentThread.GetApartmentState() == System.Threading.ApartmentState.STA) {
            var focusedElement = Keyboard.FocusedElement;
            if (focusedElement is TextBox textBox) {
                var bindingExpression = textBox.GetBindingExpression(TextBox.TextProperty);
                // Read-only or disabled editors are not written back.
                if (bindingExpression != null && !textBox.IsReadOnly && textBox.IsEnabled)
                    bindingExpression.UpdateSource();
            }
            else {
                var upDown = focusedElement as DateTimeUpDown;
                var bindingExpression = upDown?.GetBindingExpression(DateTimeUpDown.ValueProperty);
                if (bindingExpression != null && !upDown.IsReadOnly && upDown.IsEnabled) bindingExpression.UpdateSource();
            }
        }
    }

    #endregion

    #region Protected properties

    /// <summary>
    /// Each watcher is created on first access and kept for the control's lifetime, while its Model
    /// is swapped per job.
    /// </summary>
    protected ModelWatcher JobInfoWatcher => _jobInfoWatcher ?? (_jobInfoWatcher = new ModelWatcher(true));
    protected ModelWatcher ScheduleInfoWatcher => _scheduleInfoWatcher ?? (_scheduleInfoWatcher = new ModelWatcher(false, nameof(PRINORA.Context.Model.Job.Schedule.ScheduleInfoModel.IsEnabled), nameof(PRINORA.Context.Model.Job.Schedule.ScheduleInfoModel.StartAt)));
    protected ModelWatcher JobMetaInfoWatcher => _jobMetaInfoWatcher ?? (_jobMetaInfoWatcher = new ModelWatcher(false, nameof(JobBaseModel.JobName)));
    protected ModelWatcher JobCredentialsWatcher => _jobCredentialsWatcher ?? (_jobCredentialsWatcher = new ModelWatcher(false, nameof(CredentialsShortItemModel.Id)));
    protected ModelWatcher JobCommonSettingsWatcher => _jobCommonSettingsWatcher ?? (_jobCommonSettingsWatcher = new ModelWatcher(true));

    protected Timer JobTimer {
        get {
            // Double-checked creation: the volatile read avoids the lock once the timer exists,
            // and ??= inside the lock prevents two timers.
            if (_jobTimer == null)
                lock (_padLock) {
                    // Fires every 30000 ms, 30 seconds; exceptions are logged so a failing save
                    // doesn't escape the timer thread.
                    _jobTimer ??= CreateTimer(30000, (sender, args) => {
                        try {
                            CheckAndSaveJobInfo();
                        }
                        catch (Exception exc) {
                            Log.Error(exc, nameof(JobTimer));
                        }
                    }, (sender, args) => _jobTimer = null);
                }

            return _jobTimer;
        }
    }

    #endregion

    /// <summary>
    /// Wires both handlers before returning, so the timer is never seen without them.
    /// </summary>
    static Timer CreateTimer(double interval, ElapsedEventHandler elapsed, EventHandler disposed) {
        var result = new Timer(interval);
        result.Elapsed += elapsed;
        result.Disposed += disposed;
        return result;
    }

    /// <summary>
    /// Replacing the credentials object may change the available backup types, so the schedule is
    /// rechecked.
    /// </summary>
    private void DataContext_PropertyChanged(object sender, PropertyChangedEventArgs e) {
        if (e.PropertyName == nameof(BackupJobSettingsModel.JobCredentials)) CheckScheduleSettings();
    }

    private void JobCredentialsPropertyChanged(object sender, PropertyChangedEventArgs e) {
        if (e.PropertyName == nameof(CredentialsShortItemModel.ServerType)) CheckScheduleSettings();
    }

    /// <summary>
    /// Disables enabled schedule entries whose backup type the current server doesn't offer, then
    /// saves and reschedules only if at least one entry changed.
    /// </summary>
    private void CheckScheduleSettings() {
        if (DataContext is BackupJobSettingsModel model) {
            var filterChanged = false;
            var availableBackupTypes = model.JobCredentials.Features.AvailableBackupTypes;
            foreach (var scheduleBackupInfoModel in model.ScheduleInfo.BackupInfos.BackupInfos) {
                // Already disabled entries are left alone and don't count as a change.
                if (!availableBackupTypes.Contains(scheduleBackupInfoModel.BackupType.Value) && scheduleBackupInfoModel.IsEnabled) {
                    scheduleBackupInfoModel.IsEnabled = false;
                    filterChanged = true;
                }
            }
            if (filterChanged) {
                model.ScheduleInfo.SaveScheduleCommand.Execute();
                model.ScheduleInfo.RescheduleCommand.Execute();
            }
        }
    }

    private static Logger Log => LogManager.GetCurrentClassLogger();

    /// <summary>
    /// Blocks expanding the extra settings when the server type is Undefined and the view is
    /// disabled, resetting the box and showing a warning.
    /// </summary>
    private void MoreOrLessSettingsLinkCheckBox_OnChecked(object sender, RoutedEventArgs e) {
        var checkBox = sender as CheckBox;
        if (checkBox.IsChecked == true) {
            var dataContext = this.DataContext as BackupJobSettingsModel;
            if (dataContext?.JobCredentials.ServerType.Value == ServerType.Undefined && dataContext.ViewStatus.Value == ViewStatus.Disabled) {
                checkBox.IsChecked = false;
                MessageBox.Show(Resource.Exc_NoSqlConnectionMessage, dataContext.JobName, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }
    }
}
