using System;
using System.ServiceProcess;
using System.Threading;
using Net.Tortevik.PRINORA.Context.ChannelToService.OperationHandlers.Service;
using Net.Tortevik.PRINORA.Context.Model.Common;
using Net.Tortevik.SqlBak.Provider.Context;
using NLog;

namespace Net.Tortevik.PRINORA.Context.Model.Tools.Service
{
    /// <summary>
    /// Watches the backup service: Running when it answers a ping, Started when the service manager
    /// reports it running without an answer yet, else Stopped.
    /// </summary>
    public class ServiceMonitor : ModelBase
    {
        private static readonly TimeSpan WatchPeriod = TimeSpan.FromSeconds(1);
        private readonly ValueModel<ServiceStatus> _serviceStatus = new ValueModel<ServiceStatus>(Service.ServiceStatus.Unknown);
        private bool _isServiceMaintenance;
        private Timer _timer;

        /// <summary>
        /// The service's status: the first read asks the service, so a caller never sees Unknown.
        /// </summary>
        public ValueModel<ServiceStatus> ServiceStatus
        {
            get
            {
                if (_serviceStatus.Value == Service.ServiceStatus.Unknown)
                {
                    RefreshStatus();
                }

                return _serviceStatus;
            }
        }

        /// <summary>
        /// Set while a tool stops and starts the service on purpose.
        /// </summary>
        public bool IsServiceMaintenance
        {
            get => _isServiceMaintenance;
            set => SetProperty(ref _isServiceMaintenance, value);
        }

        public void RefreshStatus()
        {
            var status = ServiceHandler.PingService()
                ? Service.ServiceStatus.Running
                : IsServiceProcessRunning() ? Service.ServiceStatus.Started : Service.ServiceStatus.Stopped;
            if (_serviceStatus.Value != status)
            {
                if (status == Service.ServiceStatus.Stopped)
                {
                    // The channels to a stopped service are dead; the next call opens new ones.
                    AppModel.Instance.AppController.ChannelHandler.Reopen();
                    AppModel.Instance.AppController.LongRequestChannelHandler.Reopen();
                }

                _serviceStatus.Value = status;
                OnPropertyChanged(nameof(ServiceStatus));
            }
        }

        /// <summary>
        /// Tells the listeners the status the watch starts from (a listener subscribed after the status last changed,
        /// as 022's and 001's windows subscribe, sees it), then refreshes it every second from now on.
        /// </summary>
        public void StartWatch()
        {
            OnPropertyChanged(nameof(ServiceStatus));
            if (_timer == null)
            {
                _timer = new Timer(_ => RefreshStatus(), null, TimeSpan.Zero, WatchPeriod);
            }
        }

        private static bool IsServiceProcessRunning()
        {
            try
            {
                using (var controller = new ServiceController(ProductInfo.ProductProvider.EnvironmentInfo.NtServiceName))
                {
                    return controller.Status == ServiceControllerStatus.Running;
                }
            }
            catch (Exception e)
            {
                // No such service here, or no service manager to ask.
                Log.Debug("{0}. {1}", nameof(IsServiceProcessRunning), e.Message);
                return false;
            }
        }

        private static Logger Log => LogManager.GetCurrentClassLogger();
    }
}
