/*
 * Hosts the application's main window. At construction it restores the saved window bounds. On
 * load it binds the shared AppModel singleton, shows a loading placeholder, and loads license,
 * jobs, common settings and down alerts on a background task once the service answers a ping; if
 * the ping fails, the load waits until the service monitor reports Running. Opening a job swaps
 * one of three lazily created settings controls into the content viewer. Other handlers show
 * messages, dialogs and ads parsed from XAML, save the bounds on close, and run a five-minute
 * timer that refreshes the title binding.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Threading;
using Microsoft.Win32;
using NLog;
using Net.Tortevik.SQLBackupAndFTP.Control;
using Net.Tortevik.SQLBackupAndFTP.Control.Common;
using Net.Tortevik.SQLBackupAndFTP.Control.Job;
using Net.Tortevik.SQLBackupAndFTP.Form.SimpleForm;
using Net.Tortevik.SQLBackupAndFTP.Form.Tools;
using Net.Tortevik.SQLBackupAndFTP.Properties;
using Net.Tortevik.PRINORA.Context;
using Net.Tortevik.PRINORA.Context.ChannelToService.OperationHandlers.Service;
using Net.Tortevik.PRINORA.Context.Model;
using Net.Tortevik.PRINORA.Context.Model.Ads;
using Net.Tortevik.PRINORA.Context.Model.Common;
using Net.Tortevik.PRINORA.Context.Model.Job;
using Net.Tortevik.PRINORA.Context.Model.Job.Commands.Ext;
using Net.Tortevik.PRINORA.Context.Model.Job.Controllers;
using Net.Tortevik.PRINORA.Context.Model.JobDetailLog.JobLog;
using Net.Tortevik.PRINORA.Context.Model.Tools.Service;
using Net.Tortevik.PRINORA.Context.Resources;
using PRINORA.Channel.Contract.DataContract.Enum;
using JobType = Net.Tortevik.PRINORA.Context.Model.Job.JobType;
using Net.Tortevik.SqlBak.Tools;

namespace Net.Tortevik.SQLBackupAndFTP.Form
{
	/// <summary>
	/// Interaction logic for MainWindow.xaml
	/// </summary>
	public partial class MainWindow : IDisposable
	{
		/// <summary>
		/// A relative name, so both File.Exists and Process.Start resolve it against the current
		/// working directory rather than the executable's folder.
		/// </summary>
		private const string PrinoraMigrationFileName = "PRINORA.Migration.exe";
		/// <summary>
		/// Shared lock for the lazy creation of the job settings controls below.
		/// </summary>
		private readonly object _syncRoot = new object();
		private CommonBackupJobSettingsControl _backupJobSettingsControl;
		/// <summary>
		/// Volatile so a thread that reads the field outside the lock in the double-checked getter
		/// sees a fully published instance.
		/// </summary>
		private volatile RestoreJobSettingsControl _restoreJobSettingsControl;
		private volatile MaintenanceJobSettingsControl _maintenanceJobSettingsControl;
		
		public MainWindow()
		{
			// Binding errors are sent to the log, and any exception thrown while logging is
			// swallowed so it cannot escape into the binding engine.
			BindingErrorListener.Listen(message =>
			{
				try
				{
					Log.Error("DataBinding Error: \"{0}\"", message);
				}
				catch (Exception)
				{ }
			});
			InitializeComponent();
			System.Exception loadException;
			// LoadBounds returns false with a null exception for non-configuration failures. So
			// the prompt appears only for a configuration error it could not recover by deleting
			// the settings file, or when the reset after deletion failed.
			if (!DesignerProperties.GetIsInDesignMode(this) && !LoadBounds(this, out loadException) && loadException != null)
			{
				string appName = Net.Tortevik.SqlBak.Provider.Context.ProductInfo.ProductProvider.ProductInfo.ProductName;
				string causeMessage = loadException.GetFullMessage(128, " > ");
				string message = string.Format(Resource.Ui_ApplicationLocalSettingsLoadError2, appName, causeMessage);
				// Posted with BeginInvoke so the message box appears after the constructor and
				// InitializeComponent have finished, instead of blocking construction.
				System.Windows.Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
				{
					if (MessageBox.Show(message, appName, MessageBoxButton.YesNo, MessageBoxImage.Error, MessageBoxResult.Yes) == MessageBoxResult.Yes)
					{
						// On Yes, an Exit handler starts a new process from this assembly's
						// location, so closing the main window ends in a restart with fresh
						// settings.
						System.Windows.Application.Current.Exit += (s1, e1) => { using (Process.Start(Assembly.GetExecutingAssembly().Location)) { } };
						System.Windows.Application.Current.MainWindow.Close();
					}
				}));
			}
		}

		private void MainWindow_OnLoaded(object sender, RoutedEventArgs e)
		{
			const string methodName = nameof(MainWindow_OnLoaded);
			Log.Debug(methodName);
			if (!DesignerProperties.GetIsInDesignMode(this))
			{
				var window = sender as MainWindow;

				var appModel = AppModel.Instance;
				appModel.JobItems.PropertyChanged += JobItemsOnPropertyChanged;
				appModel.AppController.JobsController.JobRunningThatUserClicked +=
					JobsController_JobRunningThatUserClicked;
				appModel.AppController.UpdateController.BeforeUpdate += UpdateController_BeforeUpdate;
				appModel.OnUserMessage += AppModel_OnUserMessage;
				window.DataContext = appModel;
				// Stays false until the second continuation below sets it back to true on the UI
				// thread.
				appModel.IsLoaded = false;

				// Placeholder shown while loading; JobContentViewer is put back into the border
				// once the load task ends.
				JobContentBorder.Child = new LoadingProgressControl
				{
					VerticalAlignment = VerticalAlignment.Center,
					HorizontalAlignment = HorizontalAlignment.Stretch,
					Margin = new Thickness(12.0, 0.0, 12.0, 0.0),
					DataContext = Resource.Ui_LoadingLabel
				};

				// Runs off the UI thread so the ping and the loads do not freeze the window. In
				// this path the license is updated before the jobs are loaded.
				var loadJobsTask = new Task(() =>
				{
					if (ServiceHandler.PingService())
					{
						appModel.LicenseState.UpdateLicenseCommand.Execute(null);

						appModel.JobItems.LoadJobItemsCommand.Execute(appModel.JobItems);

						appModel.JobCommonSettings.LoadJobCommonSettingsCommand.Execute(null);
						appModel.DownAlert.LoadCommand.Execute(null);
						appModel.DownAlert.SetAutoSave();
					}
					else
					{
						// The service did not answer, so data loading is deferred to
						// OffServiceStateOnPropertyChanged, which waits for a Running status.
						appModel.ServiceMonitor.RefreshStatus();
						appModel.ServiceMonitor.PropertyChanged += OffServiceStateOnPropertyChanged;
					}
				});
				// The first continuation runs only on fault. The second is chained to that
				// continuation, and it has no options, so it still runs when the first is
				// cancelled because the load succeeded. The UI is therefore restored in both the
				// success and the failure case.
				loadJobsTask.ContinueWith(t =>
				{
					if(t.Exception != null)
						App.ShowErrorMessage(t.Exception);
				}, TaskContinuationOptions.OnlyOnFaulted).ContinueWith(x =>
				{
					// Marshals back to the UI thread; the service watch starts only after the
					// content and IsLoaded are restored.
					Dispatcher.Invoke(DispatcherPriority.Background, new Action(() =>
					{
						JobContentBorder.Child = JobContentViewer;
						appModel.IsLoaded = true;
						appModel.ServiceMonitor.StartWatch();
					}));
				});
				loadJobsTask.Start();
			}
			// Created even in design mode. It first fires after five minutes and then every five
			// minutes, with this window passed as the state.
			UiUpdaterTimes = new Timer(
					OnTimerUiUpdate,
					this,
					TimeSpan.FromMinutes(5.0),
					TimeSpan.FromMinutes(5.0));
			Log.Debug("{0}. Return", methodName);
		}

		/// <summary>
		/// Called on a timer thread, so the work is marshalled to the window's dispatcher at idle
		/// priority, where the Title binding re-reads its source without needing a change
		/// notification.
		/// </summary>
		private void OnTimerUiUpdate(object state)
		{
			var window = state as Window;
			window.Dispatcher.Invoke(() =>
			{
				var binding = window.GetBindingExpression(TitleProperty);
				binding?.UpdateTarget();
			}, DispatcherPriority.ApplicationIdle);
		}

		/// <summary>
		/// Created on first use under the shared lock and reused after that for both database and
		/// file backup jobs.
		/// </summary>
		private CommonBackupJobSettingsControl BackupJobSettingsControl
		{
			get
			{
				if (_backupJobSettingsControl == null)
					lock (_syncRoot)
						_backupJobSettingsControl = new CommonBackupJobSettingsControl();
				return _backupJobSettingsControl;
			}
		}

		/// <summary>
		/// Double-checked creation: the outer check avoids locking once the control exists, and the
		/// inner check stops a thread that waited on the lock from creating a second instance.
		/// </summary>
		private RestoreJobSettingsControl RestoreJobSettingsControl
		{
			get
			{
				if (_restoreJobSettingsControl == null)
					lock (_syncRoot)
						if (_restoreJobSettingsControl == null)
							_restoreJobSettingsControl = new RestoreJobSettingsControl();
				return _restoreJobSettingsControl;
			}
		}

		private MaintenanceJobSettingsControl MaintenanceJobSettingsControl
		{
			get
			{
				if (_maintenanceJobSettingsControl == null)
					lock (_syncRoot)
						if (_maintenanceJobSettingsControl == null)
							_maintenanceJobSettingsControl = new MaintenanceJobSettingsControl();
				return _maintenanceJobSettingsControl;
			}
		}

		/// <summary>
		/// Only the OpenedJob property matters. The swap runs synchronously on the dispatcher at
		/// idle priority.
		/// </summary>
		private void JobItemsOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
		{
			if (propertyChangedEventArgs.PropertyName == "OpenedJob")
			{
				Dispatcher.Invoke(() =>
				{
					var jobItemsModel = sender as JobItemsModel;
					System.Windows.Controls.Control openedJobSettingsControl;
					// The control is chosen from SelectedJob's type, while its DataContext is set
					// to OpenedJob below.
					switch (jobItemsModel.SelectedJob.JobType.Value)
					{
						case JobType.DataBaseBackup:
						case JobType.FileBackup:
							openedJobSettingsControl = BackupJobSettingsControl;
							break;
						case JobType.Restore:
							openedJobSettingsControl = RestoreJobSettingsControl;
							break;
						case JobType.Maintenance:
							openedJobSettingsControl = MaintenanceJobSettingsControl;
							break;
						default:
							// Thrown inside the dispatcher callback, so it surfaces on the UI
							// thread through Invoke.
							throw new InvalidEnumArgumentException(
								"JobType",
								(int)jobItemsModel.OpenedJob.JobType.Value,
								typeof(JobType));
					}
					openedJobSettingsControl.DataContext = jobItemsModel.OpenedJob;
					var content = JobContentViewer.Content as UserControl;
					// A different previous control loses its DataContext so it stops binding to
					// the old job. When the same control is reused, only its DataContext is
					// replaced above.
					if (content != null && content != openedJobSettingsControl)
						content.DataContext = null;
					JobContentViewer.Content = openedJobSettingsControl;
				}, DispatcherPriority.ApplicationIdle);
			}
		}

		private void AppModel_OnUserMessage(object sender, UserMessageEventArgs e)
		{
			// Invoke is synchronous, so the thread that raised the message waits until the user
			// closes the box.
			Dispatcher.Invoke(
				new Action(() => MessageBox.Show(e.Message, Title, MessageBoxButton.OK, e.MessageBoxImage)));
		}

		private void UpdateController_BeforeUpdate(object sender, EventArgs e)
		{
			// Because Invoke is synchronous, the code raising BeforeUpdate waits until this modal
			// wait window closes. If no AppModel is bound, an empty AppAboutModel is used.
			Dispatcher.Invoke(DispatcherPriority.Background, new Action(() =>
			{
				var updateAvailableWindow = new Net.Tortevik.SQLBackupAndFTP.Form.SimpleForm.WaitStartUpdateWindow
				{
					Owner = GetWindow(this),
					DataContext = (DataContext as AppModel)?.LicenseState.About ?? new AppAboutModel()
				};
				updateAvailableWindow.ShowDialog();
			}));
		}

		private void JobsController_JobRunningThatUserClicked(object sender, BackupRoutedEventArgs e)
		{
			Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
			{
				// Each of the three empty-list start states gets its own warning. Any other state
				// opens the job log for e.BackupId, building the window through the supplied
				// factory.
				if (e.StartState == JobStartManuallyResultState.EmptyListJobContainings)
				{
					MessageBox.Show(Resource.Ui_StartEmptyDbListErrorMessage, Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
				}
				else if (e.StartState == JobStartManuallyResultState.EmptyListDestinationContaining)
				{
					MessageBox.Show(Resource.Ui_StartEmptyDestinationListErrorMessage, Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
				}
				else if (e.StartState == JobStartManuallyResultState.EmptyListBothContaining)
				{
					MessageBox.Show(Resource.Ui_StartEmptyDestinationAndDestinationListErrorMessage, Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
				}
				else
				{
					JobExecLogItemsControl.JobLog.OpenWindow(e.BackupId, () => new JobLogWindow(
						JobLogDetailsBaseModel.CreateInstanse(e.JobId, e.BackupId)));
				}
				// Runs whatever the start state was: it fetches every job's run state from the
				// service and copies the clicked job's status into its local model. A job the
				// service does not report is skipped, while First throws if the local list lacks
				// that JobId.
				var jobRunState = AppModel
					.Instance
					.AppController
					.ChannelHandler
					.ClientService
					.GetAllJobs()
					.Value
					.FirstOrDefault(info => info.JobId == e.JobId);
				if (jobRunState != null)
					AppModel
						.Instance
						.JobItems
						.Jobs
						.First(model => model.JobId == e.JobId)
						.JobRunStatus = jobRunState.JobStatus.ToApplicationModel();
			}));
		}

		/// <summary>
		/// Subscribed only when the first ping failed. It unsubscribes itself on the first Running
		/// status, so each subscription triggers one load.
		/// </summary>
		private void OffServiceStateOnPropertyChanged(object sender, PropertyChangedEventArgs eventArgs)
		{
			var appModel = AppModel.Instance;
			if (eventArgs.PropertyName == "ServiceStatus" && appModel.ServiceMonitor.ServiceStatus.Value == ServiceStatus.Running)
			{
				appModel.ServiceMonitor.PropertyChanged -= OffServiceStateOnPropertyChanged;
				var loadJobsTask = new Task(() =>
				{
					Thread.Sleep(1000);
					// The lock on the command object together with the Jobs.Count check makes the
					// load happen only while the list is still empty. If jobs already exist, the
					// license and settings loads are skipped too. Here jobs load before the
					// license, the reverse of the first path.
					lock (appModel.JobItems.LoadJobItemsCommand)
					{
						if (appModel.JobItems.Jobs.Count == 0)
						{
							appModel.JobItems.LoadJobItemsCommand.Execute(appModel.JobItems);
							appModel.LicenseState.UpdateLicenseCommand.Execute(null);

							appModel.JobCommonSettings.LoadJobCommonSettingsCommand.Execute(null);
							appModel.DownAlert.LoadCommand.Execute(null);
							appModel.DownAlert.SetAutoSave();
						}
					}
				});
				// Only faults are reported here; the content area was already restored by the
				// continuation in MainWindow_OnLoaded.
				loadJobsTask.ContinueWith(t =>
				{
					if (t.Exception != null)
						App.ShowErrorMessage(t.Exception);
				}, TaskContinuationOptions.OnlyOnFaulted);
				loadJobsTask.Start();
			}
		}

		/// <summary>
		/// Detaches the controller events and disposes both channel handlers before persisting the
		/// window bounds.
		/// </summary>
		private void MainWindow_OnClosed(object sender, EventArgs e)
		{
			var appModel = AppModel.Instance;
			
			appModel.AppController.JobsController.JobRunningThatUserClicked -=
					JobsController_JobRunningThatUserClicked;
			appModel.AppController.UpdateController.BeforeUpdate -= UpdateController_BeforeUpdate;
			appModel.AppController.ChannelHandler.Dispose();
			appModel.AppController.LongRequestChannelHandler.Dispose();
			
			SaveBounds(sender as MainWindow);
		}

		private void ExitMenuItem_OnClick(object sender, RoutedEventArgs e)
		{
			System.Windows.Application.Current.Shutdown();
		}

		/// <summary>
		/// Moves the ads subscription from the old AppModel to the new one, so only the current
		/// model's ad changes reach this window.
		/// </summary>
		private void MainWindow_OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			var appModel = e.OldValue as AppModel;
			if (appModel != null)
				DropDataContext(appModel);
			appModel = e.NewValue as AppModel;
			if (appModel != null)
				SetDataContext(appModel);
		}

		private void SetDataContext(AppModel dataContext)
		{
			dataContext.Ads.PropertyChanged += AdsOnPropertyChanged;
			// Requests ads at once; the result arrives as a Content property change handled by
			// AdsOnPropertyChanged.
			dataContext.Ads.RequestAdsCommand.Execute(true);
		}
		private void DropDataContext(AppModel dataContext)
		{
			dataContext.Ads.PropertyChanged -= AdsOnPropertyChanged;
		}

		private void MainWindow_OnClosing(object sender, CancelEventArgs e)
		{
			// Shows a saving placeholder while the window closes; the bounds are written
			// afterwards in MainWindow_OnClosed.
			JobContentBorder.Child = new LoadingProgressControl
			{
				VerticalAlignment = VerticalAlignment.Center,
				HorizontalAlignment = HorizontalAlignment.Stretch,
				Margin = new Thickness(12.0, 0.0, 12.0, 0.0),
				DataContext = Resource.Ui_SavingLabel
			};
		}

		private void ImportOnClick(object sender, RoutedEventArgs e)
		{
			if (File.Exists(PrinoraMigrationFileName))
			{
				var openFileDialog = new OpenFileDialog
				{
					DefaultExt = ".jobx",
					Filter = "JobX Files (*.jobx,*.mjobx)|*jobx;"
				};
				if (openFileDialog.ShowDialog() == true)
				{
					// The file name is quoted so a path with spaces stays one argument. The using
					// releases only the Process object: the tool keeps running and is not awaited.
					var arguments = $"-import \"{openFileDialog.FileName}\"";
					using (Process.Start(PrinoraMigrationFileName, arguments)) { }
				}
			}
			else
			{
				MessageBox.Show(this,
					string.Format(Resource.Ui_NotExistPrinoraMigrationMessage, PrinoraMigrationFileName), Title,
					MessageBoxButton.OK,
					MessageBoxImage.Exclamation);
			}
		}

		private void AboutMenuItem_OnClick(object sender, RoutedEventArgs e)
		{
			// Falls back to an empty AppAboutModel when the DataContext is not an AppModel.
			var about = (this.DataContext as AppModel)?.LicenseState.About;
			var aboutWindow = new AboutWindow {Owner = this, DataContext = about ?? new AppAboutModel()};
			aboutWindow.ShowDialog();
		}

		private void LicenseMenuItem_OnClick(object sender, RoutedEventArgs e)
		{
			// The license window is disposed as soon as its modal dialog returns.
			using (var licenseWindow = new LicenseWindow { Owner = this, DataContext = AppModel.Instance.LicenseState })
			{
				licenseWindow.ShowDialog();
			}
		}

		private void CheckForUpdateMenuItem_OnClick(object sender, RoutedEventArgs e)
		{
			var window = new UpdateWindow { DataContext = AppModel.Instance.UpdateCheck, Owner = GetWindow(this) };
			window.ShowDialog();
		}

		/// <summary>
		/// Looked up on every access, so the methods below copy it into a local once.
		/// </summary>
		private static Logger Log
		{
			get
			{
				return LogManager.GetCurrentClassLogger();
			}
		}

		/// <summary>
		/// A maximized window stores NaN for all four bounds plus the flag, so LoadBounds later
		/// only maximizes. Any error is logged rather than thrown, so closing never fails on a
		/// save.
		/// </summary>
		private static void SaveBounds(Window window)
		{
			var log = Log;
			log.Debug(nameof(SaveBounds));
			try
			{
				if (window.WindowState == WindowState.Maximized)
				{
					Settings.Default.Top = double.NaN;
					Settings.Default.Left = double.NaN;
					Settings.Default.Height = double.NaN;
					Settings.Default.Width = double.NaN;
					Settings.Default.Maximized = true;
				}
				else
				{
					Settings.Default.Top = window.Top;
					Settings.Default.Left = window.Left;
					Settings.Default.Height = window.Height;
					Settings.Default.Width = window.Width;
					Settings.Default.Maximized = false;
				}
				Settings.Default.Save();
			}
			catch (Exception e)
			{
				log.Error(e, nameof(SaveBounds));
			}
			log.Debug("{0}. Return", nameof(SaveBounds));
		}

		private static bool LoadBounds(Window window, out Exception error)
		{
			var log = Log;
			log.Debug(nameof(LoadBounds));
			bool result;
			try
			{
				// A NaN Top (saved while maximized) or a zero Top skips restoring all four bounds,
				// leaving the XAML size. A window really placed at Top 0 is therefore not restored
				// either.
				if (!double.IsNaN(Settings.Default.Top) && Settings.Default.Top != 0)
				{
					window.Top = Settings.Default.Top;
					window.Left = Settings.Default.Left;
					window.Height = Settings.Default.Height;
					window.Width = Settings.Default.Width;
				}
				if (Settings.Default.Maximized)
				{
					window.WindowState = WindowState.Maximized;
				}
				error = null;
				result = true;
			}
			catch (System.Configuration.ConfigurationErrorsException e)
			{
				log.Error(e, nameof(LoadBounds));
				// The file name is taken from the exception or, failing that, from an inner
				// configuration exception. Without an existing file, the exception is returned so
				// the constructor can prompt for a restart.
				var fileName = e.Filename ?? (e.InnerException as System.Configuration.ConfigurationErrorsException)?.Filename;
				if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
				{
					var fileInfo = new FileInfo(fileName);
					// The watcher exists before the delete, so a deletion that completes between
					// the delete and the wait is not missed.
					using (FileSystemWatcher fsWatcher = new FileSystemWatcher(fileInfo.Directory.FullName, fileInfo.Name))
					{
						File.Delete(fileName);
						if (File.Exists(fileName))
						{
							// Waits at most 30000 ms (30 seconds) for a deletion event, then
							// continues even if the file remains.
							fsWatcher.WaitForChanged(WatcherChangeTypes.Deleted, 30000);
						}
					}
					try
					{
						// After the corrupt file is removed, settings go back to defaults. Success
						// counts as a normal load with no error to report.
						Settings.Default.Reset();
						error = null;
						result = true;
					}
					catch (Exception resetException)
					{
						log.Error(resetException,
							"{0}. Failed to reset the appliction local configuration", nameof(LoadBounds));
						error = resetException;
						result = false;
					}
				}
				else
				{
					error = e;
					result = false;
				}
			}
			catch (Exception e)
			{
				log.Error(e, nameof(LoadBounds));
				// Non-configuration failures return false with a null error, so the constructor
				// shows no prompt for them.
				error = null;
				result = false;
			}
			log.Debug(
				"{0}. Return: \"{1}\"", 
				nameof(LoadBounds), 
				result);
			return result;
		}

		private void ImportConfigurationMenuItemOnClick(object sender, RoutedEventArgs e)
		{
			var configurationManagerWindow = new ConfigurationManagerWindow
			{
				Owner = Window.GetWindow(this)
			};
			configurationManagerWindow.ShowDialog();
		}

		private void AdsOnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			var log = Log;
			log.Debug("{0}. PropertyName: \"{1}\"", nameof(AdsOnPropertyChanged), e.PropertyName);
			// Only Content changes are handled. If SetAds throws, the ad area is cleared here.
			if (e.PropertyName == "Content")
			{
				var adsControl = this.AdsControl;
				try
				{
					var adsModel = sender as AdsModel;
					this.SetAds(adsModel);
				}
				catch (Exception exception)
				{
					log.Error(exception, nameof(AdsOnPropertyChanged));
					adsControl.Content = null;
				}
			}
			log.Debug("{0}. Return", nameof(AdsOnPropertyChanged));
		}

		/// <summary>
		/// Logs and rethrows outer failures so AdsOnPropertyChanged can clear the control. The
		/// actual update is queued on the control's dispatcher: empty content clears it, otherwise
		/// the string is parsed as XAML.
		/// </summary>
		private void SetAds(AdsModel adsModel)
		{
			var log = Log;
			log.Debug("{0}. AdsModel: \"{1}\"", nameof(SetAds), adsModel);
			try
			{
				var content = adsModel.Content;
				log.Debug("{0}. Content: \"{1}\"", nameof(AdsOnPropertyChanged), content);
				var adsControl = AdsControl;
				if (string.IsNullOrEmpty(content))
				{
					adsControl.Dispatcher.BeginInvoke(
						(Action)delegate() { adsControl.Content = null; });
				}
				else
				{
					adsControl.Dispatcher.BeginInvoke(
						(Action)delegate()
						{
							try
							{
								// A parsed object that is not a DependencyObject becomes null
								// content; a parse error is logged and also clears the area.
								adsControl.Content = XamlReader.Parse(content) as DependencyObject;
							}
							catch (Exception ex)
							{
								log.Error(ex,
									"{0}. Can't show ads control", nameof(SetAds));
								adsControl.Content = null;
							}
						});
				}
			}
			catch (Exception exception)
			{
				log.Error(exception, nameof(SetAds));
				throw;
			}
			log.Debug("{0}. Return", nameof(SetAds));
		}

		#region LicenseAlert
		private void LicenseAlertCloseButton_OnClick(object sender, RoutedEventArgs e)
		{
			var appModel = DataContext as AppModel;
			// Hides the license alert banner by clearing the model flag; assumes the DataContext
			// is an AppModel.
			appModel.LicenseState.Alert = false;
		}
		#endregion
		private void AdvancedLogManager_OnClick(object sender, RoutedEventArgs e)
		{
			using (var logManagerWindow = new LogManagerWindow { Owner = Window.GetWindow(this) })
			{
				logManagerWindow.ShowDialog();
			}
		}

		private void ProxySettingsMenuItem_OnClick(object sender, RoutedEventArgs e)
		{
			using (var wnd = new ProxySettingsWindow { Owner = Window.GetWindow(this) })
			{
				wnd.ShowDialog();
			}
		}

		private void AppOptionsMenuItem_OnClick(object sender, RoutedEventArgs e)
		{
			var optionsWindow = new AppOptionsWindow
			{
				Owner = this
			};
			optionsWindow.ShowDialog();
		}

		private void MainWindow_OnUnloaded(object sender, RoutedEventArgs e)
		{
			// Stops the five-minute title refresh once the window is unloaded.
			UiUpdaterTimes?.Dispose();
		}

		#region IDisposable

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// With disposing true, it disposes the restore settings control if it was created and
		/// clears the field.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposing)
				return;
			_restoreJobSettingsControl?.Dispose();
			_restoreJobSettingsControl = null;
		}
		#endregion

		/// <summary>
		/// Kept in a property so the Unloaded handler can dispose the timer created on load.
		/// </summary>
		protected Timer UiUpdaterTimes { get; private set; }
	}
}
