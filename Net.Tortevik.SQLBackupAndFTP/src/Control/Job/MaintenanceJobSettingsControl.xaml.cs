/*
 * Hosts the settings editor for a maintenance job and saves edits to it automatically. When the
 * DataContext changes, three watchers are pointed at the job settings, its job info and its
 * schedule, and their change events are routed to CheckAndSave. CheckAndSave runs the save command
 * of each part that is new or flagged as changed, then clears that flag. Each save also drives a
 * short Progress, Save, None status cycle on the selected job. The remaining handlers connect
 * child controls and dialogs: server credentials, email settings, script editing and schedule
 * editing.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Net.Tortevik.PRINORA.Context.Events;
using Net.Tortevik.PRINORA.Context.Model;
using Net.Tortevik.PRINORA.Context.Model.Common;
using Net.Tortevik.PRINORA.Context.Model.Job;
using Net.Tortevik.PRINORA.Context.Model.Job.JobInfo.Email;
using Net.Tortevik.PRINORA.Context.Model.Job.JobInfo.Scripts;
using Net.Tortevik.PRINORA.Context.Model.Job.Maintenance;
using Net.Tortevik.PRINORA.Context.Model.Job.Restore;
using Net.Tortevik.PRINORA.Context.Model.Job.Schedule;
using Net.Tortevik.PRINORA.Context.Watcher;
using Net.Tortevik.SQLBackupAndFTP.Control.Common;
using Net.Tortevik.SQLBackupAndFTP.Control.Job.Common;
using Net.Tortevik.SQLBackupAndFTP.Control.Script;
using Net.Tortevik.SQLBackupAndFTP.Form;
using NLog;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Job
{
  /// <summary>
  /// Interaction logic for MaintenanceJobSettingsControl.xaml
  /// </summary>
  public partial class MaintenanceJobSettingsControl
  {
    #region Watcher

    /// <summary>
    /// Created on first access and reused for every later DataContext, so the same instance sees
    /// each successive model.
    /// </summary>
    private ModelWatcher _jobMetaInfoWatcher;
    protected ModelWatcher JobMetaInfoWatcher
    {
      get
      {
        return _jobMetaInfoWatcher ??
               (_jobMetaInfoWatcher = new ModelWatcher(false, "JobName"));
      }
    }
    /// <summary>
    /// Backs MaintenanceJobInfoWatcher and is created lazily like the other watchers.
    /// </summary>
    private ModelWatcher _restoreInfoModelWatcher;

    protected ModelWatcher MaintenanceJobInfoWatcher
    {
      get
      {
        return _restoreInfoModelWatcher ??
               (_restoreInfoModelWatcher = new ModelWatcher(true));
      }
    }

    private ModelWatcher _scheduleInfoWatcher;

    protected ModelWatcher ScheduleInfoWatcher
    {
      get
      {
        return _scheduleInfoWatcher ??
               (_scheduleInfoWatcher = new ModelWatcher(false, "IsEnabled", "StartAt"));
      }
    }
    #endregion
    public MaintenanceJobSettingsControl()
    {
      InitializeComponent();
    }
    private void RunOnClick(object sender, RoutedEventArgs e)
    {
      Log.Debug("RunOnClick");
      // Saves pending job info before running, so the run command acts on the settings currently
      // shown in the control.
      SaveJobInfo();
      var settings = DataContext as MaintenanceJobSettingsModel;
      if (settings != null)
      {
        // The job to run is looked up by JobId in the shared job list. A settings object whose id
        // has no entry there is reported as an error instead of being run.
        var job = settings.JobItems.Jobs.FirstOrDefault(model => model.JobId == settings.JobId);
        if (job == null)
        {
          Log.Warn("{0}. {1}", "RunOnClick", "Job item not found");
          App.ShowErrorMessage(new InvalidOperationException("Job item not found"));
        }
        else
        {
          job.RunJobCommand.Execute(job.JobId);
        }
      }
      else
      {
        Log.Warn("{0}. {1}", "RunOnClick", "Job settings is null");
        App.ShowErrorMessage(new InvalidOperationException("Job settings is null"));
      }
      Log.Debug("{0}. Return", "RunOnClick");
    }

    private void CheckJobCustomization(MaintenanceJobSettingsModel jobSettings)
    {
      // The connection hint stays visible while the job credentials have no name. An empty string
      // and null are treated the same way.
      JobServerConnectionControl.SqlConnectionHintCanvas.Visibility = string.IsNullOrEmpty(jobSettings.JobCredentials.Name)
                                                                        ? Visibility.Visible
                                                                        : Visibility.Collapsed;
    }

    private void JobServerConnectionControl_OnDialogCreated(object sender, Action1EventArgs<Window> e)
    {
      // Each dialog the connection control creates re-checks the hint whenever it is activated, so
      // the hint reflects credentials picked inside that dialog.
      e.Value.Activated += OnActivated;
    }

    private void OnActivated(object s1, EventArgs e1)
    {
      CheckJobCustomization(DataContext as MaintenanceJobSettingsModel);
    }

    private void JobServerConnectionControl_OnServerConnectionSelected(object sender, Action3EventArgs<bool?, IWithJobCredentials, Net.Tortevik.PRINORA.Context.Model.JobCredentials.CredentialsShortItemModel> args)
    {
      // Credentials are saved only when the dialog returned true and the selection has an Id. The
      // hint is refreshed on every outcome, including cancel.
      if (args.Argument1 == true)
      {
        var selectedItem = args.Argument3;
        if (selectedItem == null) return;
        if (selectedItem.Id != null)
        {
          args.Argument2.JobCredentials?.SaveJobCredentialsCommand.Execute(selectedItem);
        }
      }
      CheckJobCustomization(DataContext as MaintenanceJobSettingsModel);
    }
    private void JobNotificationsControl_OnGetterEmailSettings(object sender, Func1EventArgs<EmailInfoModel, BaseJobSettingsModel> args)
    {
      // Returns null when no settings object is passed in.
      args.Result = args.Argument?.JobInfo.EmailInfo;
    }

    private void JobNotificationsControl_OnSetterEmailAdvancedSettings(object sender, Action2EventArgs<BaseJobSettingsModel, EmailAdvancedSettingsModel> args)
    {
      var settings = DataContext as MaintenanceJobSettingsModel;
      if (settings != null)
      {
        // Stores the new advanced email settings and saves straight away, without waiting for a
        // watcher to report the change.
        settings.JobInfo.EmailInfo.EmailAdvancedSettings = args.Argument2;
        SaveJobInfo();
      }
    }

    private void SaveJobInfo()
    {
      Log.Debug("SaveJobInfo");
      // Save failures are logged and shown to the user rather than thrown back to the calling
      // event handler.
      try
      {
        var settings = DataContext as MaintenanceJobSettingsModel;
        if (settings != null)
        {
          var bakJobInfo = settings.JobInfo as MaintenanceJobInfoModel;
          if (bakJobInfo != null)
          {
            bakJobInfo.MaintenanceJobInfoSaveCommand.Execute(null);
          }
        }

      }
      catch (Exception ex)
      {
        Log.Error(ex, "SaveJobInfo");
        App.ShowErrorMessage(ex);
      }
      Log.Debug("{0}. Return", "SaveJobInfo");
    }
    private void CustomScriptClickEditScript(object sender, Action2EventArgs<MaintenanceJobScriptViewControl, ScriptInfoModel> e)
    {
      // The dialog edits the object returned by Clone rather than the original. The view control
      // is pointed at that object only when the dialog returns true.
      var scriptInfo = e.Argument2.Clone() as ScriptInfoModel;
      var dialogWindow = new JobScriptWindow
                           {
                             Owner = Window.GetWindow(this),
                             DataContext = scriptInfo
                           };
      var dialogResult = dialogWindow.ShowDialog();
      if (dialogResult == true)
      {
        e.Argument1.DataContext = scriptInfo;
      }
    }

    private void ScheduleSettingsDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      SqlJobScheduleControl.ScheduleHintCanvas.Visibility = Visibility.Collapsed;
    }

    private void SqlJobScheduleControl_OnAfterScheduleWindowClosed(object sender, Action2EventArgs<bool?, ScheduleInfoModel> e)
    {
      // After the dialog confirms, the watcher is re-pointed at the returned schedule, so
      // CheckAndSave later runs that object's save command.
      if (e.Argument1 == true)
        ScheduleInfoWatcher.Model = e.Argument2;
    }

    private void SqlJobScheduleControl_OnExecSelectSqlServerDialog(object sender, Func1EventArgs<bool?, Net.Tortevik.PRINORA.Context.Model.Job.BackupJobSettingsModel> e)
    {
      e.Result = JobServerConnectionControl.ExecSelectSqlServerDialog();
    }

    private void JobNameOnLostFocus(object sender, RoutedEventArgs e)
    {
      var editBlock = sender as TextEditBlock;
      if (editBlock.State == TextEditBlockState.Editing &&
          !editBlock.IsFocused)
      {
        // Losing focus does not cancel an edit at once. A background task waits one second and
        // then re-checks on the UI thread, so focus that comes back within that second keeps the
        // edit alive.
        Task.Factory.StartNew(
          () =>
            {
              Thread.Sleep(1000);
              // The check is marshalled through the dispatcher because the TextEditBlock can only
              // be read and changed on its UI thread.
              editBlock.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(
              () =>
              {
                if (editBlock.State == TextEditBlockState.Editing &&
                    !editBlock.IsFocused &&
                    !editBlock.IsKeyboardFocusWithin)
                {
                  // SetCurrentValue changes the state without replacing any binding set on
                  // StateProperty.
                  editBlock.SetCurrentValue(TextEditBlock.StateProperty, TextEditBlockState.Cancelled);
                }
              }));
            });
      }

    }
    #region Props
    private static Logger Log
    {
      // Each access asks NLog for the logger named after this class.
      get { return LogManager.GetCurrentClassLogger(); }
    }
    #endregion
    private void MaintenanceJobSettingsControl_OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      // Skipped in the designer, where the watchers and the main window are not set up for a live
      // model.
      if (!DesignerProperties.GetIsInDesignMode(this))
      {
        var oldDataContext = e.OldValue as MaintenanceJobSettingsModel;
        if (oldDataContext != null)
        {
          // The old context is detached before the new one is attached. Because the watchers are
          // shared, subscribing again without detaching would make each change call CheckAndSave
          // more than once.
          DropDataContext(oldDataContext);
        }
        var newDataContext = e.NewValue as MaintenanceJobSettingsModel;
        if (newDataContext != null)
        {
          SetDataContext(newDataContext);
        }
      }
    }

    private void SetDataContext(MaintenanceJobSettingsModel dataContext)
    {
      JobMetaInfoWatcher.Model = dataContext;
      JobMetaInfoWatcher.PropertyChanged += JobMetaInfoWatcherOnPropertyChanged;
      MaintenanceJobInfoWatcher.Model = dataContext.JobInfo;
      MaintenanceJobInfoWatcher.CollectionChanged += MaintenanceJobInfoWatcherOnCollectionChanged;
      MaintenanceJobInfoWatcher.PropertyChanged += MaintenanceJobInfoWatcherOnPropertyChanged;
      ScheduleInfoWatcher.Model = dataContext.ScheduleInfo;
      ScheduleInfoWatcher.PropertyChanged += ScheduleInfoWatcher_PropertyChanged;
      ScheduleInfoWatcher.CollectionChanged += ScheduleInfoWatcher_CollectionChanged;
      // Hooking the main window's Closing event lets pending edits be saved when the application
      // window closes.
      Application.Current.MainWindow.Closing += MainWindowOnClosing;
      CheckJobCustomization(dataContext);
    }

    private void MainWindowOnClosing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      CheckAndSave();
    }

    private void OnApplicationExit(object sender, ExitEventArgs e)
    {
      CheckAndSave();
    }

    private void MaintenanceJobInfoWatcherOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
    {
      CheckAndSave();
    }

    private void JobMetaInfoWatcherOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
    {
      CheckAndSave();
    }

    private void MaintenanceJobInfoWatcherOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
    {
      CheckAndSave();
    }
    private void DropDataContext(MaintenanceJobSettingsModel dataContext)
    {
      // Only the event subscriptions are removed here. Each watcher keeps its Model until
      // SetDataContext assigns a new one.
      JobMetaInfoWatcher.PropertyChanged -= JobMetaInfoWatcherOnPropertyChanged;
      MaintenanceJobInfoWatcher.CollectionChanged -= MaintenanceJobInfoWatcherOnCollectionChanged;
      MaintenanceJobInfoWatcher.PropertyChanged -= MaintenanceJobInfoWatcherOnPropertyChanged;
      ScheduleInfoWatcher.PropertyChanged -= ScheduleInfoWatcher_PropertyChanged;
      ScheduleInfoWatcher.CollectionChanged -= ScheduleInfoWatcher_CollectionChanged;
      Application.Current.MainWindow.Closing -= MainWindowOnClosing;
    }

    private void ScheduleInfoWatcher_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      CheckAndSave();
    }

    private void ScheduleInfoWatcher_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      CheckAndSave();
    }

    private void SaveJobMeta()
    {
      Log.Debug("SaveJobMeta");
      try
      {
        var settings = DataContext as RestoreJobSettingModel;
        if (settings != null)
        {
          settings.SaveJobMetaInfoCommand.Execute(null);
        }
      }
      catch (Exception ex)
      {
        Log.Error(ex, "SaveJobMeta");
        App.ShowErrorMessage(ex);
      }
      Log.Debug("{0}. Return", "SaveJobMeta");
    }

    public void CheckAndSave()
    {
      // The settings object is read from the meta-info watcher rather than from DataContext, so it
      // matches the model the watchers were last given.
      var model = JobMetaInfoWatcher.Model as BaseJobSettingsModel;
      if (model != null)
      {
        // Saving happens only while the job list still holds an entry with this JobId.
        if (model.JobItems.Jobs.Any(x => x.JobId == model.JobId))
        {
          // A job with no JobId counts as new. In that case all three parts are saved, whatever
          // their change flags say.
          var isNewItem = !model.JobId.HasValue;
          // Each part is checked on its own. For example, a schedule-only change runs just
          // SaveScheduleCommand and clears just the schedule watcher's flag.
          if (isNewItem || JobMetaInfoWatcher.IsModelStatusChanged)
          {
            model.SaveJobMetaInfoCommand.Execute(null);
            JobMetaInfoWatcher.IsModelStatusChanged = false;
            SendSaveJobSignal();
          }
          if (isNewItem || MaintenanceJobInfoWatcher.IsModelStatusChanged)
          {
            (MaintenanceJobInfoWatcher.Model as MaintenanceJobInfoModel)?.MaintenanceJobInfoSaveCommand.Execute(null);
            MaintenanceJobInfoWatcher.IsModelStatusChanged = false;
            SendSaveJobSignal();
          }
          if (isNewItem || ScheduleInfoWatcher.IsModelStatusChanged)
          {
            (ScheduleInfoWatcher.Model as ScheduleInfoModel)?.SaveScheduleCommand.Execute(null);
            ScheduleInfoWatcher.IsModelStatusChanged = false;
            SendSaveJobSignal();
          }
        }
      }
    }

    private void SendSaveJobSignal()
    {
      // The status change goes to the job currently selected in AppModel, not to a job looked up
      // from this control's model.
      var item = AppModel.Instance.JobItems.SelectedJob;
      // The cycle starts only from None. Saves of several parts within one call, or repeat calls
      // during the roughly three-second cycle, do not restart or stack it.
      if (item.SaveJobStatus.Value == SaveJobState.None)
      {
        item.SaveJobStatus = SaveJobState.Progress;
        Task.Factory.StartNew(() =>
        {
          // Timeline: Progress at once, Save after about 1.5 seconds, None after about 3 seconds.
          // The updates are posted back to the dispatcher because this code runs on a pool thread.
          Thread.Sleep(1500);
          Dispatcher.BeginInvoke(new Action(() =>
                                              item.SaveJobStatus =
                                              SaveJobState.Save));
          Thread.Sleep(1500);
          Dispatcher.BeginInvoke(new Action(() =>
                                              item.SaveJobStatus =
                                              SaveJobState.None));
        }
        );
      }
    }
  }
}
