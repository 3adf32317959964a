/*
 * Drives the migration in the background once the window has loaded. It waits until the service
 * answers a ping or reports Running, then runs one job chosen from App's arguments: a
 * configuration export, a configuration import, or a schedule-job import preceded by an optional
 * program-data migration. Importers report progress and completion through events; these update
 * AppModel's progress on the UI thread and record per-file error text in _protocol, which is
 * turned into one error summary. After the work the window closes itself unless a message box
 * counted in App.MessageBoxes is open, and closing disposes the service channel handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Net.Tortevik.PRINORA.Context.ChannelToService.OperationHandlers.Service;
using Net.Tortevik.PRINORA.Context.Legacy;
using Net.Tortevik.PRINORA.Context.Model;
using Net.Tortevik.PRINORA.Context.Model.Common;
using Net.Tortevik.PRINORA.Context.Model.Tools.Service;
using Net.Tortevik.PRINORA.Context.Resources;
using Net.Tortevik.PRINORA.Context.Tools.Exceptions;
using Net.Tortevik.SQLBackupAndFTP.ConfigTools;
using Net.Tortevik.SQLBackupAndFTP.ConfigTools.Import.Base;
using Net.Tortevik.SQLBackupAndFTP.ConfigTools.Import.Base.Events;
using Net.Tortevik.SQLBackupAndFTP.ConfigTools.Import.Export;
using Net.Tortevik.SQLBackupAndFTP.ConfigTools.Import.ImportConfiguration;
using Net.Tortevik.SQLBackupAndFTP.Form.Tools;
using Net.Tortevik.SQLBackupAndFTP.Legacy.Business;
using NLog;

namespace PRINORA.Migration
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Skipped in the designer. The work runs on a pool thread so the window stays responsive
        /// while the service is pinged, started or waited for.
        /// </summary>
        private void MainWindow_OnLoaded(object sender, RoutedEventArgs e)
        {
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                MainWindow window = sender as MainWindow;

                AppModel model = AppModel.Instance;
                window.DataContext = model;

                // The task is created unstarted so that all continuations are attached before it
                // is started at the end of this method.
                var task = new Task(
                    () =>
                {
                    // When the ping fails, the import is not run here. A stopped service is
                    // started, and OffServiceStateOnPropertyChanged runs the import once the
                    // status becomes Running.
                    if (ServiceHandler.PingService())
                    {
                        Thread.Sleep(1000);
                        RunImport();
                    }
                    else
                    {
                        if (Tools.ServiceIsStopped())
                        {
                            Tools.StartService();
                        }
                        model.ServiceMonitor.RefreshStatus();
                        model.ServiceMonitor.PropertyChanged += OffServiceStateOnPropertyChanged;
                    }
                });

                // The first continuation shows a fault of the task unless silent. The second has
                // no options, so it also runs when the first is cancelled because the task did not
                // fault. The service watch therefore starts in both cases, and when the ping
                // succeeded it starts only after RunImport has returned. The third continuation
                // shows a fault raised while starting the watch.
                task.ContinueWith(
                    x =>
                    {
                        if (!App.IsSilent && (x.Exception != null))
                        {
                            Dispatcher.BeginInvoke(
                                new Action(() =>
                                {
                                    App.MessageBoxes++;
                                    MessageBox.Show(x.Exception.GetFullText(null), Title, MessageBoxButton.OK, MessageBoxImage.Error);
                                    App.MessageBoxes--;
                                }));
                        }
                    },
                    TaskContinuationOptions.OnlyOnFaulted).ContinueWith(
                    x => Dispatcher.Invoke(
                        DispatcherPriority.Background,
                        new Action(() => { model.ServiceMonitor.StartWatch(); }))).ContinueWith(
                    x =>
                    {
                        if (!App.IsSilent && (x.Exception != null))
                        {
                            Dispatcher.BeginInvoke(
                                new Action(() =>
                                {
                                    App.MessageBoxes++;
                                    MessageBox.Show(x.Exception.GetFullText(null), Title, MessageBoxButton.OK, MessageBoxImage.Error);
                                    App.MessageBoxes--;
                                }));
                        }
                    },
                    TaskContinuationOptions.OnlyOnFaulted);

                task.Start();
            }
        }

        /// <summary>
        /// Runs one mode only, chosen in this order: export path, import-configuration path, then
        /// job import. It blocks the calling pool thread until every job has finished. Any
        /// exception is logged and rethrown so the caller's fault continuation can show it.
        /// </summary>
        private void RunImport()
        {
            ILogger log = Log;
            log.Debug("RunImport");
            try
            {
                if (!string.IsNullOrEmpty(App.ConfigurationExportPath))
                {
                    RunExportConfiguration(App.ConfigurationExportPath);
                }
                else if (!string.IsNullOrEmpty(App.ConfigurationImportPath))
                {
                    RunImportConfiguration(App.ConfigurationImportPath);
                }
                else
                {
                    // With -migrate, destinations and the schedule file are saved from the given
                    // program-data folder before any job runs.
                    if (!String.IsNullOrEmpty(App.ProgramDataPath))
                    {
                        Importer.SaveDestinationAndSheduleFile(App.ProgramDataPath);
                    }

                    // Without -import, every schedule job returned by Importer.GetAllScheduleJob
                    // is imported. Jobs run one after another because each Wait blocks until its
                    // import ends.
                    foreach (string file in string.IsNullOrEmpty(App.JobXPath) ? Importer.GetAllScheduleJob() : new string[] {App.JobXPath})
                    {
                        RunImport(file).Wait();
                    }

                    // Only entries with non-empty error text go into the summary, one line each as
                    // file name, space and error. An empty message means no job recorded an error.
                    string message = string.Empty;
                    foreach (string fileName in _protocol.Keys.ToArray())
                    {
                        if (!string.IsNullOrEmpty(_protocol[fileName]))
                        {
                            message += fileName + " " + _protocol[fileName] + Environment.NewLine;
                        }
                    }

                    if (!App.IsSilent && !string.IsNullOrEmpty(message))
                    {
                        // BeginInvoke does not wait, so the close task below can start while the
                        // box is open; MainWindow_OnClosing then cancels that close.
                        Dispatcher.BeginInvoke(
                            new Action(() =>
                            {
                                string m = Resource.Ui_MigrationBeforeProtocolError + ": " + Environment.NewLine + message + Resource.Ui_MigrationAfterProtocolError;
                                App.MessageBoxes++;
                                MessageBox.Show(m, this.Title, MessageBoxButton.OK, MessageBoxImage.Error);
                                App.MessageBoxes--;
                            }));
                    }

                    // Deletion needs -clearOld true, a -migrate path and no failed job. A failure is
                    // only logged, so the window still closes.
                    if (App.DeletaOldProgrammDataFolder && !string.IsNullOrEmpty(App.ProgramDataPath) && string.IsNullOrEmpty(message))
                    {
                        try
                        {
                            log.Debug("{0}. Delete folder. ProgramDataPath: \"{1}\"", "RunImport", App.ProgramDataPath);
                            System.IO.Directory.Delete(App.ProgramDataPath, true);
                        }
                        catch (Exception exception)
                        {
                            log.Error(exception);
                        }
                    }
                }

                // Окно должно быть закрыто после конца выполнения импорта.
                Task.Factory.StartNew(
                        () =>
                        {
                            // After one second the window is closed on the UI thread. This step
                            // runs in all three modes.
                            Thread.Sleep(1000);
                            Dispatcher.Invoke(DispatcherPriority.Background, new Action(Close));
                        })
                    .ContinueWith(
                        task =>
                        {
                            if (!App.IsSilent && (task.Exception != null))
                            {
                                Dispatcher.BeginInvoke(
                                    new Action(() =>
                                    {
                                        App.MessageBoxes++;
                                        MessageBox.Show(task.Exception.GetFullText(null), Title, MessageBoxButton.OK, MessageBoxImage.Error);
                                        App.MessageBoxes--;
                                    }));
                            }
                        },
                        TaskContinuationOptions.OnlyOnFaulted);
            }
            catch (Exception exception)
            {
                log.Error(exception, "RunImport");
                throw;
            }
            log.Debug("{0}. Return", "RunImport");
        }

        private void RunExportConfiguration(string path)
        {
            ILogger log = Log;
            log.Debug("{0}. Path: \"{1}\"", "RunExportConfiguration", path);
            try
            {
                // Invoke is needed because this runs on a pool thread and the title belongs to the
                // UI thread.
                Dispatcher.Invoke(() => Title = Resource.UI_ExportСonfigurationLabel);

                // The maintenance flag is raised only while the export runs and is cleared in
                // finally even when it throws. Exceptions are only logged here, neither shown nor
                // rethrown.
                ExportConfiguration importer = new(path);
                importer.ProgressImport += Importer_ProgressImport;
                importer.EndImport += Importer_EndImport;
                
                AppModel.Instance.ServiceMonitor.IsServiceMaintenance = true;
                
                importer.Import(false);
            }
            catch (Exception exception)
            {
                log.Error(exception, "RunExportConfiguration");
            }
            finally
            {
                AppModel.Instance.ServiceMonitor.IsServiceMaintenance = false;
            }

            log.Debug("{0}. Return", "RunExportConfiguration");
        }
        
        /// <summary>
        /// Follows the same sequence as the export, but a failure is shown to the user instead of
        /// being logged. The synchronous Invoke keeps the pool thread waiting until the box is
        /// dismissed, which also delays the window's self-close.
        /// </summary>
        private void RunImportConfiguration(string path)
        {
            try
            {
                ImprterConfiguration importer = new(path);
                importer.ProgressImport += Importer_ProgressImport;
                importer.EndImport += Importer_EndImport;
                AppModel.Instance.ServiceMonitor.IsServiceMaintenance = true;
                importer.Import(false);
            }
            catch (Exception exception)
            {
                if (!App.IsSilent)
                {
                    Dispatcher.Invoke(
                        () =>
                        {
                            App.MessageBoxes++;
                            MessageBox.Show(exception.GetFullText(), Title, MessageBoxButton.OK, MessageBoxImage.Error);
                            App.MessageBoxes--;
                        });
                }
            }
            finally
            {
                AppModel.Instance.ServiceMonitor.IsServiceMaintenance = false;
            }
        }

        /// <summary>
        /// Starts one job import on a pool thread and returns a task that completes when that
        /// import ends.
        /// </summary>
        private Task RunImport(string fileName)
        {
            ILogger log = Log;
            log.Debug("{0}. FileName: \"{1}\"", "RunImport", fileName);
            Importer importer = new(AppModel.Instance.AppController.ChannelHandler,fileName, App.ProgramDataPath);
            importer.ProgressImport += Importer_ProgressImport;
            importer.EndImport += Importer_EndImport;

            // The empty entry registers the file, because Importer_EndImport only records errors
            // for files already present in _protocol.
            if (!_protocol.ContainsKey(fileName))
            {
                _protocol.Add(fileName, string.Empty);
            }

            // A failure of Import is logged and recorded in the report. The returned task never
            // faults, so Wait in RunImport does not throw for it.
            return Task.Factory.StartNew(() => importer.Import(true)).ContinueWith(
                x =>
                {
                    if (x.Exception != null)
                    {
                        log.Error(x.Exception, "{0}. Error import", "RunImport");
                        // The innermost exception's message replaces the entry, so the summary
                        // shows the root cause rather than the AggregateException wrapper text.
                        _protocol[fileName] = x.Exception.GetBaseException().Message;
                    }
                });
        }

        /// <summary>
        /// Marks progress inactive on the UI thread and stores e.ErrorMessage for the file; a null
        /// or empty message counts as success in the summary. Both handlers are then removed so the
        /// importer stops calling into this window.
        /// </summary>
        private void Importer_EndImport(object sender, EndImportRoutedEventArgs e)
        {
            Application.Current.Dispatcher.BeginInvoke(
                new Action(
                    () =>
                    {
                        if (DataContext is AppModel { } model)
                        {
                            model.ProgressImport.IsActive = false;
                        }
                    }));

            if (sender is IImporter { } importer && _protocol.ContainsKey(importer.PathOfFile))
            {
                _protocol[importer.PathOfFile] = e.ErrorMessage;
            }

            if (sender is IImporter { } importerForUnsubscribe)
            {
                importerForUnsubscribe.EndImport -= Importer_EndImport;
                importerForUnsubscribe.ProgressImport -= Importer_ProgressImport;
            }
        }

        /// <summary>
        /// Events may arrive on the importer's thread, so all updates are marshalled to the UI
        /// thread. The file path is shortened with a limit of 25 before display.
        /// </summary>
        private void Importer_ProgressImport(object sender, ProgressImportRoutedEventArgs e)
        {
            Application.Current.Dispatcher.BeginInvoke(
                new Action(
                    () =>
                    {
                        if (DataContext is AppModel { } model) { 
                            if (sender is IImporter { } importer)
                            {
                                model.ProgressImport.PathOfFile = WindowTools.PathShortener(importer.PathOfFile, 25);
                                model.ProgressImport.IsActive = true;
                                model.ProgressImport.PercentOfDownload = e.PercentOfProgress;
                                model.ProgressImport.ImportStatus = e.StatusImport;
                            }
                        }
                    }));
        }

        /// <summary>
        /// Only a change of ServiceStatus to Running matters. The handler unsubscribes first, so
        /// later status changes cannot start the import a second time. It then runs the import
        /// after one second on a pool thread and shows a fault the same way as on load.
        /// </summary>
        private void OffServiceStateOnPropertyChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            var model = AppModel.Instance;
            if (eventArgs.PropertyName == "ServiceStatus")
            {
                if (model.ServiceMonitor.ServiceStatus.Value == ServiceStatus.Running)
                {
                    model.ServiceMonitor.PropertyChanged -= OffServiceStateOnPropertyChanged;
                    Task task = new(
                        () =>
                        {
                            Thread.Sleep(1000);
                            RunImport();
                        });

                    task.ContinueWith(t =>
                        {
                            if (!App.IsSilent && t.Exception != null)
                            {
                                Dispatcher.BeginInvoke(
                                    new Action(() =>
                                    {
                                        App.MessageBoxes++;
                                        MessageBox.Show(
                                            t.Exception.GetFullText(),
                                            Title,
                                            MessageBoxButton.OK,
                                            MessageBoxImage.Error);
                                        App.MessageBoxes--;
                                    }));
                            }
                        },
                        TaskContinuationOptions.OnlyOnFaulted);

                    task.Start();
                }
            }
        }
        
        /// <summary>
        /// Releases both channel handlers of the shared AppController once the window has closed.
        /// </summary>
        private void MainWindow_OnClosed(object sender, EventArgs e)
        {
            AppModel.Instance.AppController.ChannelHandler.Dispose();
            AppModel.Instance.AppController.LongRequestChannelHandler.Dispose();
        }

        /// <summary>
        /// Every MessageBox.Show in this class is wrapped in an increment and decrement of
        /// App.MessageBoxes. A close attempt while a box is open is therefore cancelled, not
        /// postponed.
        /// </summary>
        private void MainWindow_OnClosing(object sender, CancelEventArgs e)
        {
            e.Cancel = App.MessageBoxes > 0;
        }

        /// <summary>
        /// The logger is looked up from LogManager on each access.
        /// </summary>
        private static Logger Log => LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Maps a job file path to its error text; an empty value means no error was recorded. It
        /// is written from pool threads and from importer events.
        /// </summary>
        private readonly Dictionary<string, string> _protocol = new();
    }
}
