using System;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;
using Net.Tortevik.PRINORA.Context.ChannelToService.OperationHandlers.Service;
using Net.Tortevik.PRINORA.Context.Model;
using Net.Tortevik.PRINORA.Context.Model.Tools.Service;
using Net.Tortevik.SQLBackupAndFTP.ConfigTools;
using Net.Tortevik.SQLBackupAndFTP.ConfigTools.Import.Base.Events;
using Xunit;

namespace ConfigTools.Tests
{
    [Collection("Backup service")]
    public class ServiceStatusTests
    {
        private readonly BackupServiceFixture _service;

        public ServiceStatusTests(BackupServiceFixture service)
        {
            _service = service;
        }

        [Fact]
        public void Import_runs_when_022_starts_with_the_service_stopped()
        {
            Tools.StopService();
            try
            {
                // A monitor that was never refreshed (022's start) gives the service's status, not Unknown.
                Assert.Equal(ServiceStatus.Stopped, new ServiceMonitor().ServiceStatus.Value);

                // 022's MainWindow_OnLoaded when the ping fails, its OffServiceStateOnPropertyChanged, then the
                // continuation's StartWatch; RunImport with -import runs the job file's import.
                var monitor = AppModel.Instance.ServiceMonitor;
                var imported = new TaskCompletionSource<EndImportRoutedEventArgs>();
                PropertyChangedEventHandler offServiceStateOnPropertyChanged = null;
                offServiceStateOnPropertyChanged = (sender, e) =>
                {
                    if (e.PropertyName == "ServiceStatus" && monitor.ServiceStatus.Value == ServiceStatus.Running)
                    {
                        monitor.PropertyChanged -= offServiceStateOnPropertyChanged;
                        Task.Run(() => imported.SetResult(
                            LegacyImportTests.Import(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Sales.jobx"))));
                    }
                };
                Assert.False(ServiceHandler.PingService());
                Assert.True(Tools.ServiceIsStopped());
                Tools.StartService();
                monitor.RefreshStatus();
                monitor.PropertyChanged += offServiceStateOnPropertyChanged;
                monitor.StartWatch();

                Assert.True(imported.Task.Wait(TimeSpan.FromSeconds(30)), "the import never ran");
                Assert.True(imported.Task.Result.IsSuccess, imported.Task.Result.ErrorMessage);
                Assert.Equal("Sales.jobx", _service.ReadJob(imported.Task.Result.JobId.Value).Meta.Name);
            }
            finally
            {
                _service.EnsureRunning();
            }
        }
    }
}
