using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization;
using BackupService;
using Net.Tortevik.PRINORA.Context.ChannelToService.OperationHandlers.Service;
using Net.Tortevik.PRINORA.Context.Model;
using Net.Tortevik.SQLBackupAndFTP.ConfigTools;
using Net.Tortevik.SqlBak.Provider.Context;
using Xunit;

namespace ConfigTools.Tests
{
    /// <summary>
    /// Puts the service manager stand-in (cmd.exe, beside the tests) on the PATH, starts the backup service stand-in
    /// on an empty settings folder through 006's own Tools.StartService, and stops it at the end.
    /// </summary>
    public sealed class BackupServiceFixture : IDisposable
    {
        public BackupServiceFixture()
        {
            var folder = AppDomain.CurrentDomain.BaseDirectory;
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                Process.Start("chmod", "+x \"" + Path.Combine(folder, "cmd.exe") + "\"").WaitForExit();
            }

            Environment.SetEnvironmentVariable("PATH", folder + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            SettingsPath = ProductInfo.ProductProvider.EnvironmentInfo.GetSettingsPath();
            if (ServiceHandler.PingService())
            {
                Tools.StopService();
            }

            if (Directory.Exists(SettingsPath))
            {
                Directory.Delete(SettingsPath, true);
            }

            AppModel.Instance.ServiceMonitor.StartWatch();
            EnsureRunning();
        }

        public string SettingsPath { get; }

        public string JobsPath => Path.Combine(SettingsPath, "Jobs");

        public void EnsureRunning()
        {
            if (!ServiceHandler.PingService())
            {
                Tools.StartService();
            }
        }

        public SavedJob ReadJob(int jobId)
        {
            using (var stream = File.OpenRead(Path.Combine(JobsPath, jobId + ".xml")))
            {
                return (SavedJob)new DataContractSerializer(typeof(SavedJob)).ReadObject(stream);
            }
        }

        public void Dispose()
        {
            Tools.StopService();
        }
    }

    [CollectionDefinition("Backup service")]
    public class BackupServiceCollection : ICollectionFixture<BackupServiceFixture>
    {
    }
}
