/*
 * Packs the service's settings folder into the zip file at PathOfFile. Import stops the service
 * and writes a cfg.info marker with the current time into the settings folder. It then zips that
 * folder, restarts the service, raises EndImport and tells the client over the channel. Progress
 * events go out at 1, 50 and 75 percent. On any exception the service is restarted if the monitor
 * shows it stopped, and failure is reported in the same two ways with the full exception text.
 */
using System;
using System.IO;
using System.Threading;
using NLog;
using PRINORA.Channel.Contract.DataContract;
using PRINORA.Channel.Contract.DataContract.Enum;
using PRINORA.Channel.Contract.Tools;
using Net.Tortevik.PRINORA.Context.Legacy;
using Net.Tortevik.PRINORA.Context.Model;
using Net.Tortevik.PRINORA.Context.Model.Tools.Service;
using Net.Tortevik.PRINORA.Context.Tools.Exceptions;
using Net.Tortevik.SQLBackupAndFTP.ConfigTools.Import.Base;
using Net.Tortevik.SQLBackupAndFTP.ConfigTools.Import.Base.Events;
using Net.Tortevik.SqlBak.Provider.Business;
using Net.Tortevik.SqlBak.Provider.Context;

namespace Net.Tortevik.SQLBackupAndFTP.ConfigTools.Import.Export {
    public class ExportConfiguration : IImporter {
        public ExportConfiguration(string pathOfFile) {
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

        /// <summary>
        /// Read from the product provider on each access; it supplies the service name and the
        /// settings path.
        /// </summary>
        public static IEnvironmentInfo EnvironmentInfo => ProductInfo.ProductProvider.EnvironmentInfo;

        public void Import(bool deleteOld = false) {
            Log.Debug("Import. Path = " + PathOfFile);
            try {
                RaiseProgressImport(new ProgressImportRoutedEventArgs(1, ImportStatus.Started));
                // Stopping first keeps the service from changing the settings files while they are
                // written and zipped; the call blocks up to two minutes and throws on timeout.
                Tools.StopService(EnvironmentInfo.NtServiceName);

                Log.Debug("Import. Compress configuration.");
                RaiseProgressImport(new ProgressImportRoutedEventArgs(50, ImportStatus.Compressing));
                var settingsPath = EnvironmentInfo.GetSettingsPath();

                Log.Debug("Import. Wriate service file.");
                // The marker is written inside the folder that is about to be zipped, so it
                // travels in the archive.
                File.WriteAllText(Path.Combine(settingsPath, "cfg.info"), $"Imported on the {DateTime.Now}");

                Log.Debug("Import. Zip file.");
                Tools.Zip(settingsPath, PathOfFile);
                RaiseProgressImport(new ProgressImportRoutedEventArgs(75, ImportStatus.Compressed));

                Tools.StartService(EnvironmentInfo.NtServiceName);

                RaiseEndImport( new EndImportRoutedEventArgs(true, string.Empty, null));

                Log.Debug("Import. Notify prinora client.");
                AppModel.Instance.AppController.ChannelHandler.RunV(
                    service => {
                        service.FinishedOperationConfiguration(new InoutConfigurationInfo { IsSuccess = true, PathOfFile = PathOfFile, OperationType = ConfigurationOperationType.Export });
                    });
            } catch (Exception e) {
                // A failure after StopService would otherwise leave the service down; StartService
                // waits for the service to run or throws, and an exception thrown there escapes
                // this catch.
                if (Tools.ServiceIsStopped()) {
                    Tools.StartService();
                    Thread.Sleep(1000);
                }

                Log.Error( e, nameof(Import));
                var fullMessage = e.GetFullText();
                RaiseEndImport(new EndImportRoutedEventArgs(false, fullMessage, null));

                AppModel.Instance.AppController.ChannelHandler.RunV(
                    service => {
                        service.FinishedOperationConfiguration(new InoutConfigurationInfo
                        {IsSuccess = false, PathOfFile = PathOfFile, OperationType = ConfigurationOperationType.Export, ErrorMessage = fullMessage});
                    });
            }

            // Runs on both paths, so Import returns half a second after the result has been sent.
            Thread.Sleep(500);
        }

        private static Logger Log => LogManager.GetCurrentClassLogger();
    }
}
