using Net.Tortevik.PRINORA.Context.ChannelToService.OperationHandlers.Service;
using Net.Tortevik.PRINORA.Context.Model;
using Net.Tortevik.PRINORA.Context.Model.Tools.Service;
using Net.Tortevik.SQLBackupAndFTP.ConfigTools;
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
        public void Stopped_service_is_seen_on_the_first_read_and_started_as_022_does()
        {
            Tools.StopService();
            try
            {
                // A monitor that was never refreshed (022's start) gives the service's status, not Unknown.
                Assert.Equal(ServiceStatus.Stopped, new ServiceMonitor().ServiceStatus.Value);

                // 022's MainWindow_OnLoaded when the ping fails.
                Assert.False(ServiceHandler.PingService());
                Assert.True(Tools.ServiceIsStopped());
                Tools.StartService();
                AppModel.Instance.ServiceMonitor.RefreshStatus();

                Assert.Equal(ServiceStatus.Running, AppModel.Instance.ServiceMonitor.ServiceStatus.Value);
            }
            finally
            {
                _service.EnsureRunning();
            }
        }
    }
}
