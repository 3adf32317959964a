/*
 * Shared helpers for the configuration runs: controlling the Windows service through sc.exe,
 * clearing oids over the channel, and zipping or unzipping folders with the Xceed library. Service
 * commands are written to a batch file and launched through cmd.exe without waiting. StartService
 * and StopService therefore poll the service monitor until the wanted state is reached or two
 * minutes pass. The static constructor sets the Xceed license before any member of the class is
 * first used.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using NLog;
using PRINORA.Channel.Contract.Tools;
using Net.Tortevik.PRINORA.Context.ChannelToService.OperationHandlers.Service;
using Net.Tortevik.PRINORA.Context.Model;
using Net.Tortevik.PRINORA.Context.Model.Tools.Service;
using Net.Tortevik.SqlBak.Provider.Business;
using Net.Tortevik.SqlBak.Provider.Context;
using Xceed.FileSystem;
using Xceed.Zip;

namespace Net.Tortevik.SQLBackupAndFTP.ConfigTools
{
    public static class Tools {
        static Tools() {
            // The key text is encoded as UTF-16 bytes and then read back into a string by
            // GetString.
            Licenser.LicenseKey = GetString(Encoding.Unicode.GetBytes("XCEED-ZIP-LICENSE-KEY"));
        }

        /// <summary>
        /// Reinterprets each pair of bytes as one char in machine byte order, so 4 bytes give 2
        /// chars; an odd length makes BlockCopy throw because the char array holds one byte fewer.
        /// </summary>
        private static string GetString(byte[] bytes) {
            var chars = new char[bytes.Length / 2];
            Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);
            return new string(chars);
        }

        public static IEnvironmentInfo EnvironmentInfo => ProductInfo.ProductProvider.EnvironmentInfo;

        /// <summary>
        /// Uses the service name from the product environment.
        /// </summary>
        public static void StartService() {
            StartService(EnvironmentInfo.NtServiceName);
        }

        public static void StopService() {
            StopService(EnvironmentInfo.NtServiceName);
        }

        /// <summary>
        /// Reads the monitor's last known status without refreshing it.
        /// </summary>
        public static bool ServiceIsStopped() {
            return AppModel.Instance.ServiceMonitor.ServiceStatus.Value == ServiceStatus.Stopped;
        }

        /// <summary>
        /// Blocks until the service runs or throws; any exception is logged and rethrown unchanged.
        /// </summary>
        public static void StartService(string serviceName) {
            Log.Debug("{0}. ServiceName: \"{1}\"", nameof(StartService), serviceName);
            try {
                RunScriptSilent($"sc.exe start \"{serviceName}\"");

                // Stops waiting once either the monitor reports Started or the service answers a
                // ping. A service that does not start within the time limit raises a timeout
                // instead of blocking the caller.
                var waited = Stopwatch.StartNew();
                while ((AppModel.Instance.ServiceMonitor.ServiceStatus.Value != ServiceStatus.Started)
                       && !ServiceHandler.PingService()) {
                    if (waited.Elapsed > TimeSpan.FromMinutes(2)) {
                        throw new TimeoutException($"Service \"{serviceName}\" did not start in time.");
                    }
                    Thread.Sleep(500);
                    AppModel.Instance.ServiceMonitor.RefreshStatus();
                }
            } catch (Exception e) {
                Log.Error(e, nameof(StartService));
                throw;
            }

            Log.Debug("{0}. Return", nameof(StartService));
        }

        public static void ClearAllOid() {
            Log.Debug(nameof(ClearAllOid));
            // The result of RunF is discarded; only the call on the service matters.
            AppModel.Instance.AppController.ChannelHandler.RunF(service => service.ClearAllOid());
            Log.Debug("{0}. Return.", nameof(ClearAllOid));
        }

        /// <summary>
        /// Any failure, including the timeout, is logged and rethrown.
        /// </summary>
        public static void StopService(string serviceName) {
            Log.Debug("{0}. ServiceName: \"{1}\"", nameof(StopService), serviceName);
            try {
                RunScriptSilent($"sc.exe stop \"{serviceName}\"");
                 
                // Waits until the monitor reports Stopped. Callers rely on the service being fully
                // stopped before they touch the settings files, so a service that does not stop
                // within the time limit raises a timeout instead of blocking the caller.
                var waited = Stopwatch.StartNew();
                while (AppModel.Instance.ServiceMonitor.ServiceStatus.Value != ServiceStatus.Stopped) {
                    if (waited.Elapsed > TimeSpan.FromMinutes(2)) {
                        throw new TimeoutException($"Service \"{serviceName}\" did not stop in time.");
                    }
                    Thread.Sleep(500);
                    AppModel.Instance.ServiceMonitor.RefreshStatus();
                }
            } catch (Exception e) {
                Log.Error(e, nameof(StopService));
                throw;
            }

            Log.Debug("{0}. Return", nameof(StopService));
        }

        /// <summary>
        /// The script text becomes the body of a new .bat file, named as the temp file name with
        /// .bat appended.
        /// </summary>
        public static void RunScriptSilent(string script) {
            Log.Debug(nameof(RunScriptSilent));
            try {
                var path = Path.GetTempFileName() + ".bat";
                File.WriteAllText(path, script);
                RunScriptSilent(path, string.Empty);
            } catch (Exception e) {
                Log.Error(e, nameof(RunScriptSilent));
                throw;
            }

            Log.Debug("{0}. Return", nameof(RunScriptSilent));
        }

        /// <summary>
        /// Start returns as soon as cmd.exe is launched, and disposing the Process releases its
        /// handle without ending the script, so callers cannot count on the script having finished.
        /// </summary>
        private static void RunScriptSilent(string pathOfScript, string arguments) {
            using (var proces = new Process {
                       StartInfo = {
                           WindowStyle = ProcessWindowStyle.Hidden,
                           CreateNoWindow = true,
                           UseShellExecute = false,
                           FileName = "cmd.exe",
                           Arguments = "/c \"" + pathOfScript + "\" " + arguments
                       },
                       EnableRaisingEvents = true
                   }) {
                proces.Start();
            }
        }

        public static void Zip(string sourcePath, string outFile) {

            // DiskFile points at outFile, and the copy below fills the archive at Normal
            // compression.
            var outZip = new ZipArchive(new DiskFile(outFile)) {DefaultCompressionLevel = Xceed.Compression.CompressionLevel.Normal};

            // The two true flags copy subfolders recursively and replace entries that have the
            // same name.
            new DiskFolder(sourcePath).CopyFilesTo(outZip, true, true);
        }
        
        public static void UnZip(string sourceFile, string outFolder) {

            var sourceZip = new ZipArchive(new DiskFile(sourceFile));
            var destination = new DiskFolder(outFolder);
            
            // Extracts every entry into outFolder, including subfolders, and replaces existing
            // files.
            sourceZip.CopyFilesTo(destination, true, true);
        }
        
        private static Logger Log => LogManager.GetCurrentClassLogger();
    }
}
