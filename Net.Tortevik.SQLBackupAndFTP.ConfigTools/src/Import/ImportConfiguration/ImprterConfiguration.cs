/*
 * Restores the service's configuration from the zip at PathOfFile. Import stops the service
 * through sc.exe and polls until it is stopped. It unpacks the archive into a fresh folder,
 * removes Client\ClientKey from it and restarts the service with that folder as -ConfigurePath.
 * Once the service runs or answers a ping, it asks the service for the import result, removes the
 * temporary folder, clears oids, then raises EndImport and notifies the client. Progress goes out
 * at 1, 33, 66 and 90 percent, and the process exit code is set to 0 or -1.
 */
using System;
using System.IO;
using System.Threading;
using NLog;
using PRINORA.Channel.Contract.DataContract;
using PRINORA.Channel.Contract.DataContract.Enum;
using PRINORA.Channel.Contract.Tools;
using Net.Tortevik.PRINORA.Context.ChannelToService.OperationHandlers.Service;
using Net.Tortevik.PRINORA.Context.Legacy;
using Net.Tortevik.PRINORA.Context.Model;
using Net.Tortevik.PRINORA.Context.Model.Tools.Service;
using Net.Tortevik.PRINORA.Context.Tools.Exceptions;
using Net.Tortevik.SQLBackupAndFTP.ConfigTools.Import.Base;
using Net.Tortevik.SQLBackupAndFTP.ConfigTools.Import.Base.Events;
using Net.Tortevik.SqlBak.Provider.Business;
using Net.Tortevik.SqlBak.Provider.Context;

namespace Net.Tortevik.SQLBackupAndFTP.ConfigTools.Import.ImportConfiguration {
    public class ImprterConfiguration : IImporter {
        public ImprterConfiguration(string pathOfFile) {
            PathOfFile = pathOfFile;
        }

        public string PathOfFile { get; }

        public event EventHandler<EndImportRoutedEventArgs> EndImport;

        public event EventHandler<ProgressImportRoutedEventArgs> ProgressImport;

        private void RaiseProgressImport(ProgressImportRoutedEventArgs eventArgs) {
            ProgressImport?.Invoke(this, eventArgs);
        }

        private void RaiseEndImport(EndImportRoutedEventArgs eventArgs) {
            EndImport?.Invoke(this, eventArgs);
        }

        public static IEnvironmentInfo EnvironmentInfo => ProductInfo.ProductProvider.EnvironmentInfo;

        public void Import(bool deleteOld = false) {
            Log.Debug("Import. PathOfFile = " + PathOfFile);
            try {
                RaiseProgressImport(new ProgressImportRoutedEventArgs(1, ImportStatus.Started));

                Log.Debug("Import. Stopping service.");
                // RunScriptSilent returns without waiting for sc.exe, so the loop below is what
                // makes sure the service is down.
                Tools.RunScriptSilent($"sc.exe stop \"{EnvironmentInfo.NtServiceName}\" ");

                Log.Debug("Import. Wait to stop service.");
                var stopWaited = System.Diagnostics.Stopwatch.StartNew();
                // Polls every 500 ms and refreshes the monitor after each sleep; after two
                // minutes, about 240 polls, a TimeoutException goes to the outer catch.
                while (AppModel.Instance.ServiceMonitor.ServiceStatus.Value != ServiceStatus.Stopped) {
                    if (stopWaited.Elapsed > TimeSpan.FromMinutes(2)) {
                        throw new TimeoutException($"Service \"{EnvironmentInfo.NtServiceName}\" did not stop in time.");
                    }
                    Thread.Sleep(500);
                    AppModel.Instance.ServiceMonitor.RefreshStatus();
                }

                RaiseProgressImport(new ProgressImportRoutedEventArgs(33, ImportStatus.ServiceStoped));

                // A new GUID-named folder under %SystemRoot%\Temp, or under the user temp path
                // when SystemRoot is unset, keeps each run's files apart.
                var tmpFolder = Path.Combine(Environment.GetEnvironmentVariable("SystemRoot") ?? Path.GetTempPath(),
                    "Temp",
                    Guid.NewGuid().ToString());

                Log.Debug("Import. Unzip files.");
                // CreateDirectory returns the new folder's info, so UnZip gets the full path of
                // the folder it has just created.
                Tools.UnZip(PathOfFile, Directory.CreateDirectory(tmpFolder).FullName);
                // The archived ClientKey is removed before the service reads the folder, so the
                // imported configuration does not carry that key.
                var clientKey = new FileInfo(Path.Combine(tmpFolder, "Client", "ClientKey"));
                if (clientKey.Exists) {
                    clientKey.Delete();
                }


                RaiseProgressImport(new ProgressImportRoutedEventArgs(66, ImportStatus.Unziped));

                Log.Debug("Import. Start service.");
                // The unpacked folder is passed to the service as a -ConfigurePath start argument.
                Tools.RunScriptSilent($"sc.exe start \"{EnvironmentInfo.NtServiceName}\" -ConfigurePath \"{tmpFolder}");

                Log.Debug("Import. Wait to start service.");
                var waited = System.Diagnostics.Stopwatch.StartNew();
                // Ends as soon as the monitor reports Started or the service answers a ping,
                // whichever comes first; the timing matches the stop wait.
                while ((AppModel.Instance.ServiceMonitor.ServiceStatus.Value != ServiceStatus.Started)
                       && !ServiceHandler.PingService()) {
                    if (waited.Elapsed > TimeSpan.FromMinutes(2)) {
                        throw new TimeoutException($"Service \"{EnvironmentInfo.NtServiceName}\" did not start in time.");
                    }
                    Thread.Sleep(500);
                    AppModel.Instance.ServiceMonitor.RefreshStatus();
                }

                Log.Debug("Import. Load import configuration.");
                // The service reports whether loading the configuration worked, and info selects
                // the success or failure branch below.
                var info = AppModel.Instance.AppController.ChannelHandler.RunF(service => service.GetImportConfigurationInfo());
                RaiseProgressImport(new ProgressImportRoutedEventArgs(90, ImportStatus.End));

                // A failure to delete the temp folder is only logged, so it does not turn a
                // finished import into a failure.
                try {
                    Log.Debug("Import. Delete temp file.");
                    Directory.Delete(tmpFolder);
                } catch (Exception e) {
                    Log.Error( e, nameof(Import));
                }
                
                Thread.Sleep(500);
                Log.Debug("{0}. Clears oid.", nameof(Import));
                // ClearAllOid goes over the channel to the service; an exception here lands in the
                // outer catch.
                Tools.ClearAllOid();
                Log.Debug("{0}. Cleared oid.", nameof(Import));

                Log.Debug("Import. Notify prinora client.");
                if (info.IsSuccess) {
                    RaiseEndImport(new EndImportRoutedEventArgs(true, string.Empty, null));
                    // The client is notified five seconds after the local handlers.
                    Thread.Sleep(5000);
                    AppModel.Instance.AppController.ChannelHandler.RunV(
                        service => { service.FinishedOperationConfiguration(new InoutConfigurationInfo {PathOfFile = PathOfFile, IsSuccess = true, OperationType = ConfigurationOperationType.Import }); });
                } else {
                    RaiseEndImport(new EndImportRoutedEventArgs(false, info.ErrorMessage, null));
                    Thread.Sleep(5000);
                    AppModel.Instance.AppController.ChannelHandler.RunV(
                        service => {
                            service.FinishedOperationConfiguration(new InoutConfigurationInfo {
                                PathOfFile = PathOfFile,
                                IsSuccess = false,
                                OperationType = ConfigurationOperationType.Import,
                                ErrorMessage = info.ErrorMessage
                            });
                        });
                }
                // Exit code 0 means every step ran without an exception, even when info reported a
                // failed import.
                Environment.ExitCode = 0;
            } catch (Exception e) {
                // Any exception, including either timeout, ends here: the exit code becomes -1,
                // and the full exception text goes to the handlers and, a second later, to the
                // client.
                Environment.ExitCode = -1;
                Log.Error(e, nameof(Import));
                var fullMessage = e.GetFullText();
                RaiseEndImport(new EndImportRoutedEventArgs(false, fullMessage, null));
                Thread.Sleep(1000);
                AppModel.Instance.AppController.ChannelHandler.RunV(
                    service => {
                        service.FinishedOperationConfiguration(new InoutConfigurationInfo {
                            PathOfFile = PathOfFile,
                            IsSuccess = false,
                            OperationType = ConfigurationOperationType.Import,
                            ErrorMessage = fullMessage
                        });
                    });
            }
        }

        private static Logger Log => LogManager.GetCurrentClassLogger();
    }
}
