/*
 * Hosts the settings panel for a restore job and keeps its edits saved. Four ModelWatcher
 * instances track the job metadata, the restore info, the schedule and the shared job settings,
 * all bound to the model when the DataContext is set. Many paths feed one save routine,
 * CheckAndSaveJobInfo, which saves each part whose watcher reports a change: a 30-second timer,
 * schedule changes, window closing, dialogs closed with OK, and Run Now. Picking a destination or
 * server connection starts a cancellable backup search, and only the newest search is left
 * running. Other handlers manage popups, the destination menu and the visibility of hint overlays.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using NLog;
using PRINORA.Channel.Contract.OperationContract;
using PRINORA.Channel.Contract.Tools;
using Net.Tortevik.PRINORA.Context.Events;
using Net.Tortevik.PRINORA.Context.Model;
using Net.Tortevik.PRINORA.Context.Model.Common;
using Net.Tortevik.PRINORA.Context.Model.Destination;
using Net.Tortevik.PRINORA.Context.Model.Destination.File;
using Net.Tortevik.PRINORA.Context.Model.Job;
using Net.Tortevik.PRINORA.Context.Model.Job.Common;
using Net.Tortevik.PRINORA.Context.Model.Job.JobInfo;
using Net.Tortevik.PRINORA.Context.Model.Job.JobInfo.Email;
using Net.Tortevik.PRINORA.Context.Model.Job.Restore;
using Net.Tortevik.PRINORA.Context.Model.Job.Restore.RestoreItems;
using Net.Tortevik.PRINORA.Context.Model.JobCredentials;
using Net.Tortevik.PRINORA.Context.Watcher;
using Net.Tortevik.SQLBackupAndFTP.Control.Common;
using Net.Tortevik.SQLBackupAndFTP.Control.Destinations;
using Net.Tortevik.SQLBackupAndFTP.Control.Destinations.Control;
using Net.Tortevik.SQLBackupAndFTP.Control.Interface.Destination;
using Net.Tortevik.SQLBackupAndFTP.Control.Job.Common;
using Net.Tortevik.SQLBackupAndFTP.Form;
using Xceed.Wpf.AvalonDock.Controls;
using ScheduleInfoModel = Net.Tortevik.PRINORA.Context.Model.Job.Schedule.ScheduleInfoModel;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Job
{
  public partial class RestoreJobSettingsControl : IDisposable
  {
    /// <summary>
    /// Routed command that opens the settings of the current destination; its CanExecute handler
    /// always allows it.
    /// </summary>
    public static RoutedCommand DestinationSettingsCommand = new RoutedCommand();

    /// <summary>
    /// Guards the schedule-change save so that two pool threads cannot run it at once.
    /// </summary>
    private readonly object _padLock = new object();
    /// <summary>
    /// Guards the lazy creation of the auto-save timer in JobTimer.
    /// </summary>
    private readonly object SyncRoot = new object();
    /// <summary>
    /// Serialises StartSearchBackup so that swapping the token source and starting the search
    /// happen as one step.
    /// </summary>
    private readonly object _searchBackupLock = new object();

    private ModelWatcher _restoreInfoModelWatcher;
    private ModelWatcher _jobMetaInfoWatcher;
    private ModelWatcher _jobCommonSettingsWatcher;
    private ModelWatcher _scheduleInfoWatcher;
    /// <summary>
    /// True while a schedule-triggered save is running. It is read outside _padLock as a fast skip
    /// and checked again inside the lock.
    /// </summary>
    private bool _isProgressUpdatedSchedulePointInfo;
    /// <summary>
    /// Token source of the running backup search. It is replaced atomically, and the old one is
    /// cancelled and disposed.
    /// </summary>
    private CancellationTokenSource _searchCommandCancellationTokenSource;
    /// <summary>
    /// The popup that is open now. The scroll handler closes it when the settings area scrolls.
    /// </summary>
    private Popup _openedPopup;
    /// <summary>
    /// Volatile so the unlocked null check in JobTimer sees a timer created on another thread. The
    /// timer's Disposed handler resets it to null.
    /// </summary>
    private volatile System.Timers.Timer _jobTimer;

    public RestoreJobSettingsControl()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Watchers are created lazily on first use and then live for the life of the control. Only
    /// their Model is swapped when the DataContext changes.
    /// </summary>
    protected ModelWatcher RestoreInfoModelWatcher =>
      _restoreInfoModelWatcher ?? (_restoreInfoModelWatcher = new ModelWatcher(true));

    /// <summary>
    /// This watcher is given only the JobName property name, while the schedule watcher is given
    /// IsEnabled and StartAt.
    /// </summary>
    protected ModelWatcher JobMetaInfoWatcher => _jobMetaInfoWatcher ??
      (_jobMetaInfoWatcher = new ModelWatcher(false, nameof(BaseJobSettingsModel.JobName)));

    protected ModelWatcher JobCommonSettingsWatcher =>
      _jobCommonSettingsWatcher ?? (_jobCommonSettingsWatcher = new ModelWatcher(true));


    protected ModelWatcher ScheduleInfoWatcher => _scheduleInfoWatcher ?? (_scheduleInfoWatcher =
                                                    new ModelWatcher(false, nameof(ScheduleInfoModel.IsEnabled),
                                                                     nameof(ScheduleInfoModel.StartAt)));
    /// <summary>
    /// Runs the save on the thread pool so the UI thread is not blocked. If a schedule save is
    /// already running, the new change is skipped here and not queued. Exceptions are not rethrown:
    /// the OnlyOnFaulted continuation logs them.
    /// </summary>
    private void ScheduleInfoWatcherOnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      Task.Factory.StartNew(() =>
      {
        if (!_isProgressUpdatedSchedulePointInfo)
        {
          lock (_padLock)
          {
            if (!_isProgressUpdatedSchedulePointInfo)
            {
              _isProgressUpdatedSchedulePointInfo = true;
              try
              {
                // On a pool thread UpdateDataContext finds no STA thread, so this saves only what
                // is already in the models.
                CheckAndSaveJobInfo();
              }
              finally
              {
                // Reset in finally so a failed save cannot leave the flag set and block every
                // later schedule save.
                _isProgressUpdatedSchedulePointInfo = false;
              }
            }
          }
        }
      })
        .ContinueWith(t =>
        {
          if (t.Exception != null)
          {
            Log.Error(t.Exception, nameof(ScheduleInfoWatcherOnPropertyChanged));
          }
        }, TaskContinuationOptions.OnlyOnFaulted);
    }

    private void DestinationSettingsCommand_OnExecuted(object sender, ExecutedRoutedEventArgs e)
    {
      EditDestinationSettings();
    }

    private void CommandBinding_OnCanExecute(object sender, CanExecuteRoutedEventArgs e)
    {
      e.CanExecute = true;
    }

    /// <summary>
    /// Unhooks the old model before the new one is hooked, so watchers and handlers never track two
    /// jobs at once. Does nothing in the designer.
    /// </summary>
    private void RestoreJobSettingsControl_OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      if (!DesignerProperties.GetIsInDesignMode(this))
      {
        if (e.OldValue is RestoreJobSettingModel oldRestoreJobSettingModel)
          DropDataContext(oldRestoreJobSettingModel);
        if (e.NewValue is RestoreJobSettingModel newRestoreJobSettingModel)
          SetDataContext(newRestoreJobSettingModel);
      }
    }

    /// <summary>
    /// Binds each watcher to its part of the job and subscribes the save triggers. DropDataContext
    /// must undo each of these subscriptions. If the job is already in search mode, a backup search
    /// starts at once. Then the hints are refreshed and the auto-save timer is started.
    /// </summary>
    private void SetDataContext(RestoreJobSettingModel dataContext)
    {
      JobMetaInfoWatcher.Model = dataContext;
      dataContext.JobItems.LoadJobSettingsCommand.BeforeExecute += LoadJobSettingsCommand_BeforeExecute;
      JobMetaInfoWatcher.PropertyChanged += JobMetaInfoWatcherOnPropertyChanged;

      ScheduleInfoWatcher.Model = dataContext.ScheduleInfo;
      ScheduleInfoWatcher.PropertyChanged += ScheduleInfoWatcherOnPropertyChanged;

      // The shared job settings come from the application singleton, not from the job model.
      JobCommonSettingsWatcher.Model = AppModel.Instance.JobCommonSettings;

      RestoreInfoModelWatcher.Model = dataContext.JobInfo;

      Application.Current.MainWindow.Closing += MainWindowOnClosing;

      if (dataContext.RestoreOperationType.Value == RestoreOperationType.MsSqlSearchTheBackup)
      {
        StartSearchBackup(dataContext);
      }

      CheckJobCustomization(dataContext);

      if (!DesignerProperties.GetIsInDesignMode(this))
        JobTimer.Start();
    }

    /// <summary>
    /// Mirrors SetDataContext: it stops the timer, clears each watcher's model and removes the
    /// handlers, so the old model no longer triggers saves.
    /// </summary>
    private void DropDataContext(RestoreJobSettingModel dataContext)
    {
      if (!DesignerProperties.GetIsInDesignMode(this))
        JobTimer.Stop();

      JobMetaInfoWatcher.Model = null;
      JobMetaInfoWatcher.PropertyChanged -= JobMetaInfoWatcherOnPropertyChanged;
      JobCommonSettingsWatcher.Model = null;
      RestoreInfoModelWatcher.Model = null;
      ScheduleInfoWatcher.Model = null;
      ScheduleInfoWatcher.PropertyChanged -= ScheduleInfoWatcherOnPropertyChanged;
      Application.Current.MainWindow.Closing -= MainWindowOnClosing;
      dataContext.JobItems.LoadJobSettingsCommand.BeforeExecute -= LoadJobSettingsCommand_BeforeExecute;
    }

    /// <summary>
    /// Saves the current job before the job list loads another one, so unsaved edits are not lost
    /// on the switch.
    /// </summary>
    private void LoadJobSettingsCommand_BeforeExecute(object sender, CommandEventArgs e)
    {
      CheckAndSaveJobInfo();
    }

    private void MainWindowOnClosing(object sender, CancelEventArgs e)
    {
      CheckAndSaveJobInfo();
    }

    private void JobMetaInfoWatcherOnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      SaveJobMeta();
    }

    /// <summary>
    /// Forces search mode, then replaces any running search with a new one. The old token source is
    /// swapped out atomically, then cancelled and disposed. For a File destination no new search
    /// command runs, but any earlier search is still cancelled.
    /// </summary>
    private void StartSearchBackup(RestoreJobSettingModel restoreJobSettinsModel)
    {
      restoreJobSettinsModel.RestoreOperationType = RestoreOperationType.MsSqlSearchTheBackup;

      lock (_searchBackupLock)
      {
        var src = new CancellationTokenSource();
        var cancellationToken = src.Token;

        var oldValue = Interlocked.Exchange(ref _searchCommandCancellationTokenSource, src);
        if (oldValue != null)
        {
          oldValue.Cancel();
          oldValue.Dispose();
        }
        if (restoreJobSettinsModel.JobDestinationItemModel.Destination.DestinationType.Value != DestinationType.File)
          restoreJobSettinsModel.JobInfo.RestoreSource.SearchBackupCommand.Execute(cancellationToken);
      }
    }

    /// <summary>
    /// Saves only the job metadata and skips the change checks that CheckAndSaveJobInfo makes.
    /// Errors are logged and shown to the user, not rethrown.
    /// </summary>
    private void SaveJobMeta()
    {
      Log.Debug($@"{nameof(SaveJobMeta)}. Begin.");
      try
      {
        var restoreJobSettinsModel = DataContext as RestoreJobSettingModel;
        if (restoreJobSettinsModel != null && !AppModel.Instance.IsInDesignMode)
        {
          restoreJobSettinsModel.SaveJobMetaInfoCommand.Execute(null);
        }
      }
      catch (Exception ex)
      {
        Log.Error(ex, nameof(SaveJobMeta));
        App.ShowErrorMessage(ex);
      }
      Log.Debug($@"{nameof(SaveJobMeta)}. Return.");
    }

    /// <summary>
    /// Unloading disposes the control, which disposes the auto-save timer and cancels any running
    /// search.
    /// </summary>
    private void UserControl_Unloaded(object sender, RoutedEventArgs e)
    {
      var mainWindow = Application.Current?.MainWindow;
      if (mainWindow != null)
        mainWindow.Closing -= MainWindow_Closing;

      Dispose(true);
    }

    private void MainWindow_Closing(object sender, CancelEventArgs e)
    {
      CheckAndSaveJobInfo();
    }

    /// <summary>
    /// Updates the hints on the dispatcher queue, so callers on any thread can use it. Example:
    /// search mode with a File destination shows the storage hint and hides the SQL connection
    /// hint. Single mode hides the storage hint, and the SQL hint then shows only when the
    /// credentials have no name.
    /// </summary>
    private void CheckJobCustomization(RestoreJobSettingModel jobSettings)
    {
      Log.Debug(@"{0}. Begin. JobSettings: ""{1}"".", nameof(CheckJobCustomization), jobSettings);
      Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
      {
        SelectStorageHintCanvas.Visibility = jobSettings.RestoreOperationType.Value != RestoreOperationType.Single &&
                                             jobSettings.JobDestinationItemModel.Destination.DestinationType.Value ==
                                             DestinationType.File
          ? Visibility.Visible
          : Visibility.Collapsed;

        var visibleStorageControl = SelectStorageHintCanvas.Visibility == Visibility.Visible;

        JobServerConnectionControl.SqlConnectionHintCanvas.Visibility = visibleStorageControl
          ? Visibility.Collapsed
          : string.IsNullOrEmpty(jobSettings.JobCredentials.Name)
            ? Visibility.Visible
            : Visibility.Collapsed;
      }));
      Log.Debug(@"{0}. Return.", nameof(CheckJobCustomization));
    }

    /// <summary>
    /// Saves pending edits first so the job runs with what is on screen, then finds the job's entry
    /// in the job list by JobId and runs it. A missing entry or a missing model is reported to the
    /// user.
    /// </summary>
    private void RunNowOnClick(object sender, RoutedEventArgs e)
    {
      Log.Debug($@"{nameof(RunNowOnClick)}. Begin.");
      CheckAndSaveJobInfo();

      var dataContext = DataContext;

      if (dataContext is RestoreJobSettingModel restoreJobSettingModel)
      {
        var jobItem = restoreJobSettingModel.JobItems.Jobs.FirstOrDefault(model =>
          model.JobId == restoreJobSettingModel.JobId);
        if (jobItem == null)
        {
          Log.Warn($@"{nameof(RunNowOnClick)}. {"Job item not found"}");
          App.ShowErrorMessage(new InvalidOperationException("Job item not found"));
        }
        else
        {
          jobItem.RunJobCommand.Execute(jobItem.JobId);
        }
      }
      else
      {
        Log.Warn($@"{nameof(RunNowOnClick)}. {"Job settings is null"}");
        App.ShowErrorMessage(new InvalidOperationException("Job settings is null"));
      }
      Log.Debug($@"{nameof(RunNowOnClick)}. Return.");
    }

    /// <summary>
    /// Cancels a job-name edit when focus leaves it, but only after a 1-second wait. The state is
    /// checked again on the UI thread, so a short focus loss, or focus moving inside the editor,
    /// does not cancel the edit.
    /// </summary>
    private void JobNameOnLostFocus(object sender, RoutedEventArgs e)
    {
      var element = sender as TextEditBlock;
      if (element.State == TextEditBlockState.Editing && !element.IsFocused)
      {
        Task.Factory
            .StartNew(async () =>
            {
              await Task.Delay(1000);
              element.Dispatcher.Invoke(DispatcherPriority.Normal,
                                        new Action(() =>
                                        {
                                          if (element.State == TextEditBlockState.Editing
                                            && !element.IsFocused
                                            && !element.IsKeyboardFocusWithin)
                                            element.SetCurrentValue(TextEditBlock.StateProperty,
                                                                    TextEditBlockState.Cancelled);
                                        }));
            });
      }
    }

    /// <summary>
    /// Edits the existing destination in a modal dialog. It needs a JobId, and without one it does
    /// nothing. Any exception is shown to the user.
    /// </summary>
    private void EditDestinationSettings()
    {
      var dataContext = DataContext as RestoreJobSettingModel;
      try
      {
        if ((dataContext?.JobId).HasValue)
        {
          var info = BaseJobDestinationInfoModel.CreateJobDestinationInfoModel(dataContext.JobDestinationItemModel
                                                                                          .Destination.DestinationType,
                                                                               dataContext.JobId.Value,
                                                                               dataContext.JobDestinationItemModel
                                                                                          .DestionationId, 0x00,
                                                                               dataContext, null);

          var dialog = new DestinationSettingsWindow
                       {
                         Owner = Window.GetWindow(this), DataContext = info
                       };
          // Hides the job destination settings section of the dialog once its window handle
          // exists.
          dialog.SourceInitialized += (sender, args) =>
                                      {
                                        var actionControl = (dialog.DestinationSettingsControl.Content
                                                               as IWithJobDestinationSettingControl)
                                          ?.JobDestinationSettings;
                                        if (actionControl != null) 
                                          actionControl.Visibility = Visibility.Collapsed;
                                      };

          var dialogResult = dialog.ShowDialog();
          // On OK the job switches to search mode and is saved, then the search restarts. The
          // caption is then rebuilt from the dialog's type, configuration name and path.
          if (dialogResult == true)
          {
            dataContext.RestoreOperationType = RestoreOperationType.MsSqlSearchTheBackup;
            CheckAndSaveJobInfo();
            StartSearchBackup(dataContext);

            dataContext.JobDestinationItemModel.Caption =
              JobDestinationItemModel.EvaluateCaption(info.DestinationType.Value, info.GetConfigurationName(),
                                                      info.JobDestinationSettings.Path);
          }
        }
      }
      catch (Exception ex)
      {
        App.ShowErrorMessage(ex);
      }
    }

    /// <summary>
    /// A different destination type builds a new destination; the same type opens the existing
    /// destination for editing. A new job is saved first so it gets a JobId, which the dialog model
    /// needs. If it still has no JobId, only the hints are refreshed.
    /// </summary>
    private void SelectDestinationTypeControl_OnDestinationSelected(object sender,
                                                                    Action1EventArgs<DestinationTypeItemModel> e)
    {
      var dataContext = DataContext as RestoreJobSettingModel;
      if (dataContext != null)
      {
        if (dataContext.JobDestinationItemModel.Destination.DestinationType.Value !=
          e.Value.Destination.DestinationType.Value)
        {
          if (!dataContext.JobId.HasValue)
          {
            CheckAndSaveJobInfo();
          }
          if (dataContext.JobId.HasValue)
          {
            var info = BaseJobDestinationInfoModel.CreateJobDestinationInfoModel(e.Value.Destination.DestinationType,
                                                                                 dataContext.JobId.Value,
                                                                                 null, 0,
                                                                                 dataContext,
                                                                                 e.Value);
            var dialog = new DestinationSettingsWindow
                         {
                           Owner = Window.GetWindow(this), DataContext = info
                         };
            // The hiding is posted twice through the dispatcher, so it runs after the dialog
            // content has been created.
            dialog.SourceInitialized += (sender1, args1) =>
                                        {
                                          Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                                                                 (Action)(() =>
                                                                 {
                                                                   var actionControl = (dialog.DestinationSettingsControl.Content as IWithJobDestinationSettingControl)?.JobDestinationSettings;
                                                                   if (actionControl != null) 
                                                                     Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action<FrameworkElement>)(x => x.Visibility = Visibility.Collapsed), actionControl);
                                                                 }));
                                        };
            // Each time the dialog gains focus, the hints are refreshed.
            dialog.Activated += (o, args) => CheckJobCustomization(dataContext);

            var dialogResult = dialog.ShowDialog();
            // On OK the job's destination item is replaced by one built from the dialog model. The
            // job is switched to search mode and saved, and a new search starts.
            if (dialogResult == true)
            {
              dataContext.RestoreOperationType = RestoreOperationType.MsSqlSearchTheBackup;
              dataContext.JobDestinationItemModel = new JobDestinationItemModel(info.Ord, (EnumModel<DestinationType>)info.DestinationType.Value, info.DestinationId,
                                                                                info.GetConfigurationName(), 
                                                                                info.JobDestinationSettings.Path,
                                                                                false);
              CheckAndSaveJobInfo();
              StartSearchBackup(dataContext);
            }
          }

          CheckJobCustomization(dataContext);
        }
        else
        {
          EditDestinationSettings();
        }
      }
    }

    /// <summary>
    /// Moves focus to the first focusable element inside the popup. While the popup is open, it
    /// also listens for scrolling so the popup can be closed.
    /// </summary>
    private void Popup_OnOpened(object sender, EventArgs e)
    {
      var popup = sender as Popup;
      _openedPopup = popup;
      popup.Child.FindVisualChildren<UIElement>()
           .FirstOrDefault(x => x.Focusable)
           ?.Focus();
      JobSettingsScrollViewer.ScrollChanged += JobSettingsScrollViewerOnScrollChanged;
    }

    /// <summary>
    /// Gives focus back to the element the popup was attached to, if it can take focus, and stops
    /// listening for scroll events.
    /// </summary>
    private void Popup_OnClosed(object sender, EventArgs e)
    {
      var popup = sender as Popup;

      if (popup.PlacementTarget?.Focusable ?? false)
      {
        popup.PlacementTarget.Focus();
      }

      _openedPopup = null;
      JobSettingsScrollViewer.ScrollChanged -= JobSettingsScrollViewerOnScrollChanged;
    }

    /// <summary>
    /// Only scrolling of the settings scroll viewer closes the popup. Scroll events that bubble up
    /// from nested scroll viewers have another Source and are ignored.
    /// </summary>
    private void JobSettingsScrollViewerOnScrollChanged(object sender, ScrollChangedEventArgs e)
    {
      if (_openedPopup != null && Equals(JobSettingsScrollViewer, e.Source))
        _openedPopup.IsOpen = false;
    }

    private void PopupElement_OnKeyUp(object sender, KeyEventArgs e)
    {
      if (e.Key == Key.Escape)
      {
        var popup = sender as Popup;
        popup.IsOpen = false;
      }
    }

    public void Dispose()
    {
      Dispose(true);
    }

    /// <summary>
    /// The timer is disposed in both modes, and its Disposed handler clears _jobTimer, so a later
    /// read of JobTimer builds a new timer. The search token is swapped out before it is cancelled,
    /// so a concurrent StartSearchBackup cannot get a source that has been disposed.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      _jobTimer?.Dispose();

      if (disposing)
      {
        var oldSrc = Interlocked.Exchange(ref _searchCommandCancellationTokenSource, null);
        oldSrc?.Cancel();
        oldSrc?.Dispose();
      }
    }

    /// <summary>
    /// Saves only when the advanced restore-item dialog was closed with OK.
    /// </summary>
    private void JobRestoreItemControl_OnAdvancedSettingsDialogClosed(object sender,
                                                                      Action2EventArgs<bool?, IObjectRestoreWithRenaming
                                                                      > e)
    {
      if (e.Argument1 == true)
      {
        CheckAndSaveJobInfo();
      }
    }

    #region Notifications 

    /// <summary>
    /// Gives the notifications control the email settings of the job it asks about. A null job
    /// gives a null result.
    /// </summary>
    private void JobNotificationsControl_OnGetterEmailSettings(object sender,
                                                               Func1EventArgs<EmailInfoModel,
                                                                 BaseJobSettingsModel> e)
    {
      e.Result = e.Argument?.JobInfo.EmailInfo;
    }

    /// <summary>
    /// Stores the new advanced email settings on this control's job and saves them at once.
    /// </summary>
    private void JobNotificationsControl_OnSetterEmailAdvancedSettings(object sender,
                                                                       Action2EventArgs<BaseJobSettingsModel,
                                                                         EmailAdvancedSettingsModel> e)
    {
      var dataContext = DataContext as RestoreJobSettingModel;
      if (dataContext != null)
      {
        dataContext.JobInfo.EmailInfo.EmailAdvancedSettings = e.Argument2;
        CheckAndSaveJobInfo();
      }
    }

    #endregion

    /// <summary>
    /// Refreshes the hints each time the server connection dialog is activated.
    /// </summary>
    private void JobServerConnectionControl_OnDialogCreated(object sender,
                                                            Action1EventArgs<Window> e)
    {
      e.Value.Activated += (s1, e1) => { CheckJobCustomization(DataContext as RestoreJobSettingModel); };
    }

    /// <summary>
    /// Acts only on OK with a credential that has an Id. The server type is compared before the
    /// credentials are saved, because saving changes them. A running search restarts only when the
    /// server type changed and the job is in search mode. The hints are refreshed in every case.
    /// </summary>
    private void JobServerConnectionControl_OnServerConnectionSelected(object sender,
                                                                       Action3EventArgs<bool?, IWithJobCredentials,
                                                                         CredentialsShortItemModel>
                                                                         e)
    {
      if (e.Argument1 == true)
      {
        var credentialsShortItemModel = e.Argument3;
        if (credentialsShortItemModel?.Id != null)
        {
          var changedServerType =
            e.Argument2.JobCredentials?.ServerType != credentialsShortItemModel.ServerType;

          e.Argument2.JobCredentials?.SaveJobCredentialsCommand.Execute(credentialsShortItemModel);

          if (changedServerType)
          {
            if (e.Argument2 is RestoreJobSettingModel restoreJobSettingModel)
            {
              if (restoreJobSettingModel.RestoreOperationType == RestoreOperationType.MsSqlSearchTheBackup)
                StartSearchBackup(restoreJobSettingModel);
            }
          }
        }
      }

      CheckJobCustomization(DataContext as RestoreJobSettingModel);
    }

    /// <summary>
    /// Attaches the context menu's Closed handler; the Unloaded handler removes it again.
    /// </summary>
    private void SelectNewDestinaitonButton_Loaded(object sender, RoutedEventArgs e)
    {
      var contextMenu = (sender as FrameworkElement).ContextMenu;
      if (contextMenu != null)
      {
        contextMenu.Closed += SelectNewDestinaitonContextMenu_Closed;
      }
    }

    /// <summary>
    /// Moves the destination-type subscriptions from the old DestinationTypesModel to the new one,
    /// so events from a replaced model no longer reach this control.
    /// </summary>
    private void SelectNewDestinaitonButton_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      if (e.OldValue is DestinationTypesModel oldValue)
      {
        oldValue.SelectDestinationTypeCommand.AfterExecute -= SelectDestinationTypeCommand_AfterExecute;
        oldValue.AfterCreateDestinationTypeItemModel -= AfterCreateDestinationTypeItemModel;
      }
      if (e.NewValue is DestinationTypesModel newValue)
      {
        newValue.SelectDestinationTypeCommand.AfterExecute += SelectDestinationTypeCommand_AfterExecute;
        newValue.AfterCreateDestinationTypeItemModel += AfterCreateDestinationTypeItemModel;
      }
    }

    /// <summary>
    /// For the File type, replaces the default item with a FileDestinationTypeItemModel. Other
    /// types keep the default.
    /// </summary>
    private void AfterCreateDestinationTypeItemModel(object sender,
                                                     Func1EventArgs<DestinationTypeItemModel, DestinationType> e)
    {
      if (e.Argument == DestinationType.File)
      {
        e.Result = new FileDestinationTypeItemModel(sender as DestinationTypesModel);
      }
    }

    /// <summary>
    /// Runs after a destination type was picked from the menu, unless the command was cancelled.
    /// File opens a file picker, and other types follow the same path as a type picked in the
    /// selector control.
    /// </summary>
    private void SelectDestinationTypeCommand_AfterExecute(object sender, CommandEventArgs e)
    {
      if (!e.IsCancelled)
      {
        var destinationTypeItemModel = e.Parameter as DestinationTypeItemModel;
        if (destinationTypeItemModel.Destination.DestinationType.Value == DestinationType.File)
        {
          SelectFileDestination();
        }
        else
        {
          SelectDestinationTypeControl_OnDestinationSelected(this, new Action1EventArgs<DestinationTypeItemModel>(destinationTypeItemModel));
        }
      }
    }

    /// <summary>
    /// Picks a single backup file, and both OK and Yes count as accepted. A new job is saved first
    /// so it has a JobId. The job then switches to Single mode.
    /// </summary>
    private void SelectFileDestination()
    {
      var dataContext = DataContext as RestoreJobSettingModel;

      if (dataContext != null)
      {
        var openFile = new System.Windows.Forms.OpenFileDialog();
        var result2 = openFile.ShowDialog();
        if (result2 == System.Windows.Forms.DialogResult.OK || result2 == System.Windows.Forms.DialogResult.Yes)
        {
          var fileName = openFile.FileName;

          //сохраняем задание, если требуется
          if (!dataContext.JobId.HasValue)
          {
            dataContext.SaveJobMetaInfoCommand.Execute(null);
          }
          if (dataContext.JobId.HasValue)
          {
            dataContext.RestoreOperationType = RestoreOperationType.Single;
            // Only the file name goes to the service, without the folder: for "C:\b\db.bak" it
            // sends "db.bak". The corrected name it returns becomes the object name, and the full
            // path is kept apart.
            var correctBackup = AppModel.Instance.AppController.ChannelHandler
                                        .RunF(s => s.CorrectBackupName(System.IO.Path.GetFileName(fileName)));
            dataContext.JobInfo.RestoreSingleInfo.ObjectName = correctBackup;
            dataContext.JobInfo.RestoreSingleInfo.PathOfFile = fileName;
            // Hidden, not Collapsed, so the hint keeps its place in the layout.
            SelectStorageHintCanvas.Visibility = Visibility.Hidden;
            CheckAndSaveJobInfo();
          }
        }
      }
    }

    /// <summary>
    /// Unchecks the toggle checkbox when its menu closes, so the checkbox state stays in step with
    /// the menu.
    /// </summary>
    private void SelectNewDestinaitonContextMenu_Closed(object sender, RoutedEventArgs e)
    {
      var checkBox = (sender as ContextMenu).PlacementTarget as CheckBox;
      if (checkBox != null)
      {
        checkBox.IsChecked = false;
      }
    }

    /// <summary>
    /// Removes the handlers added on load and those on the menu's DestinationTypesModel. This stops
    /// them from firing after the button has left the tree.
    /// </summary>
    private void SelectNewDestinaitonButton_Unloaded(object sender, RoutedEventArgs e)
    {
      var contextMenu = (sender as FrameworkElement).ContextMenu;
      if (contextMenu != null)
      {
        contextMenu.Closed -= SelectNewDestinaitonContextMenu_Closed;
        var dataContext = contextMenu.DataContext as DestinationTypesModel;
        if (dataContext != null)
        {
          dataContext.SelectDestinationTypeCommand.AfterExecute -= SelectDestinationTypeCommand_AfterExecute;
        }
      }
    }


    /// <summary>
    /// Plays the saved indicator on the selected job in the job list: ActiveHidden, then Active
    /// after 2 seconds, then None after 2 more. It starts only from None, so saves made during the
    /// sequence do not restart it. Each state change is sent to the dispatcher.
    /// </summary>
    private void SendSaveJobSignal()
    {
      var modelJobItemModel = AppModel.Instance.JobItems.SelectedJob;
      if (modelJobItemModel.SaveJobStatus.Value == SaveJobState.None)
      {
        modelJobItemModel.SaveJobStatus = SaveJobState.ActiveHidden;
        Task.Run(async () =>
        {
          await Task.Delay(2000);
          await Dispatcher.BeginInvoke(new Action(() => { modelJobItemModel.SaveJobStatus = SaveJobState.Active; }));

          await Task.Delay(2000);
          await Dispatcher.BeginInvoke(new Action(() => { modelJobItemModel.SaveJobStatus = SaveJobState.None; }));
        });
      }
    }

    /// <summary>
    /// Pushes text still being edited in the focused control into its binding source. TextBox.Text
    /// bindings update on lost focus by default, so an autosave would otherwise miss it. Only
    /// TextBox and DateTimeUpDown controls that are enabled and not read-only count. Nothing
    /// happens when the caller is not on an STA thread, as with the timer and task callbacks.
    /// </summary>
    private void UpdateDataContext()
    {
      if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
      {
        if (Keyboard.FocusedElement is System.Windows.Controls.Control control)
        {
          if (control.IsEnabled)
          {
            BindingExpression bindingExpressionTextProperty = null;

            if (control is TextBox textBox)
            {
              if (textBox.IsReadOnly == false)
                bindingExpressionTextProperty = textBox.GetBindingExpression(TextBox.TextProperty); 
            }
            else if (control is Xceed.Wpf.Toolkit.DateTimeUpDown dateTimeUpDown)
            {
              if (dateTimeUpDown.IsReadOnly == false)
                bindingExpressionTextProperty = dateTimeUpDown.GetBindingExpression(Xceed.Wpf.Toolkit.Primitives.UpDownBase<DateTime?>.ValueProperty);
            }

            bindingExpressionTextProperty?.UpdateSource();
          }
        }
      }
    }

    /// <summary>
    /// Saves the parts whose watchers report a change, in this order: metadata, restore info,
    /// schedule, common settings. A new job with no JobId saves every part. Each flag is cleared
    /// before its save and set again if the save throws, so the next call retries. The exception is
    /// rethrown, and later parts are not saved. It does nothing unless the model's JobId has an
    /// entry in the job list. The model is returned either way.
    /// </summary>
    private BaseJobSettingsModel CheckAndSaveJobInfo()
    {
      UpdateDataContext();

      var model = JobMetaInfoWatcher.Model as BaseJobSettingsModel;
      if (model != null &&
        model.JobItems.Jobs.Any(x => x.JobId == model.JobId))
      {
        bool isNewJob = !model.JobId.HasValue;
        if (isNewJob || JobMetaInfoWatcher.IsModelStatusChanged)
        {
          // Cleared before the save, so a change made during the save marks the watcher dirty
          // again and is not lost.
          JobMetaInfoWatcher.IsModelStatusChanged = false;

          try
          {
            model.SaveJobMetaInfoCommand.Execute(null);
          }
          catch
          {
            JobMetaInfoWatcher.IsModelStatusChanged = true;

            throw;
          }
          SendSaveJobSignal();
        }
        if (isNewJob || RestoreInfoModelWatcher.IsModelStatusChanged)
        {
          var model1 = RestoreInfoModelWatcher.Model as RestoreJobInfoModel;

          RestoreInfoModelWatcher.IsModelStatusChanged = false;
          try
          {
            model1?.RetoreJobInfoSaveCommand.Execute(null);
          }
          catch
          {
            RestoreInfoModelWatcher.IsModelStatusChanged = true;
            throw;
          }
          SendSaveJobSignal();
        }
        if (isNewJob || ScheduleInfoWatcher.IsModelStatusChanged)
        {
          var model1 = ScheduleInfoWatcher.Model as ScheduleInfoModel;

          ScheduleInfoWatcher.IsModelStatusChanged = false;
          try
          {
            model1?.SaveScheduleCommand.Execute(null);
          }
          catch
          {
            ScheduleInfoWatcher.IsModelStatusChanged = true;
            throw;
          }
          SendSaveJobSignal();
        }
        if (isNewJob || JobCommonSettingsWatcher.IsModelStatusChanged)
        {
          var model1 = JobCommonSettingsWatcher.Model as JobCommonSettingsModel;
          JobCommonSettingsWatcher.IsModelStatusChanged = false;
          try
          {
            model1?.SaveJobCommonSettingsCommand.Execute(model1);
          }
          catch
          {
            JobCommonSettingsWatcher.IsModelStatusChanged = true;
            throw;
          }
          SendSaveJobSignal();
        }
      }
      return model;
    }

    /// <summary>
    /// The checkbox acts as a toggle for the context menu: checked opens it below the checkbox,
    /// unchecked closes it.
    /// </summary>
    private void SelectNewDestinaitonButton_Click(object sender, RoutedEventArgs e)
    {
      var checkBox = sender as CheckBox;

      if (checkBox.ContextMenu != null)
      {
        if (checkBox.IsChecked == true)
        {
          checkBox.ContextMenu.PlacementTarget = checkBox;
          checkBox.ContextMenu.Placement = PlacementMode.Bottom;
        }

        checkBox.ContextMenu.IsOpen = checkBox.IsChecked == true ? true : false;
      }
    }

    private void RestoreScheduleOptionsControl_HyperlinkClicking(object sender, RoutedEventArgs e)
    {
      CheckAndSaveJobInfo();
    }

    /// <summary>
    /// On OK the schedule watcher switches to the model returned by the window. The PropertyChanged
    /// handler is attached to the watcher itself, so it is not attached again here.
    /// </summary>
    private void RestoreJobScheduleControl_OnAfterScheduleWindowClosed(object sender,
                                                                       Action2EventArgs<bool?,
                                                                         ScheduleInfoModel> e)
    {
      if (e.Argument1 == true)
      {
        ScheduleInfoWatcher.Model = e.Argument2;
      }
    }

    /// <summary>
    /// Lazily builds the autosave timer with a double check under SyncRoot. It runs
    /// CheckAndSaveJobInfo every 30000 ms, which is 30 seconds, on a pool thread. Exceptions are
    /// logged so they do not escape the timer thread.
    /// </summary>
    protected System.Timers.Timer JobTimer
    {
      get
      {
        if (_jobTimer == null)
        {
          lock (SyncRoot)
          {
            if (_jobTimer == null)
            {
              _jobTimer = CreateTimer(30000,
                                      (sender, args) =>
                                      {
                                        try
                                        {
                                          CheckAndSaveJobInfo();
                                        }
                                        catch (Exception e)
                                        {
                                          Log.Error(e, "JobTimer");
                                        }
                                      },
                                      (sender, args) => { _jobTimer = null; });
            }
          }
        }

        return _jobTimer;
      }
    }

    /// <summary>
    /// Returns a timer that has not started. Callers must call Start, as SetDataContext does.
    /// </summary>
    private static System.Timers.Timer CreateTimer(double interval, ElapsedEventHandler elapsed, EventHandler disposed)
    {
      var timer = new System.Timers.Timer(interval);
      timer.Elapsed += elapsed;
      timer.Disposed += disposed;
      return timer;
    }

    /// <summary>
    /// Looks up the logger again on each access, not from a cached field.
    /// </summary>
    private static Logger Log
    {
      get { return LogManager.GetCurrentClassLogger(); }
    }
  }
}
