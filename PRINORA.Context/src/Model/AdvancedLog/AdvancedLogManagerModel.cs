using Net.Tortevik.PRINORA.Context.Model.Common;
using PRINORA.Channel.Contract.DataContract.AdvancedLog;
using PRINORA.Channel.Contract.Tools;

namespace Net.Tortevik.PRINORA.Context.Model.AdvancedLog
{
    /// <summary>The service's detailed log: on or off, its level and file; it can be sent to the developers.</summary>
    public class AdvancedLogManagerModel : ModelBase
    {
        private bool _isActive;
        private string _pathOfLog;
        private AdvancedLogLevel _logLevel;

        public AdvancedLogManagerModel()
        {
            LoadAdvancedLogCommand = CommandFactory.Create(_ => Read(Channel.RunF(service => service.LoadAdvancedLogInfo())));
            SaveAdvancedLogInfo = CommandFactory.Create(_ =>
            {
                var info = new AdvancedLogInfo { IsActive = IsActive, PathOfLog = PathOfLog, LogLevel = LogLevel };
                Read(Channel.RunF(service => service.SaveAdvancedLogInfo(info)));
            });
            SendLogToDeveloperCommand = CommandFactory.Create(_ => Channel.RunF(service => service.SendAdvancedLogToDeveloper()));
        }

        public bool IsActive { get => _isActive; set => SetProperty(ref _isActive, value); }

        public string PathOfLog { get => _pathOfLog; private set => SetProperty(ref _pathOfLog, value); }

        public AdvancedLogLevel LogLevel { get => _logLevel; set => SetProperty(ref _logLevel, value); }

        public AbstractCommand LoadAdvancedLogCommand { get; }

        public AbstractCommand SaveAdvancedLogInfo { get; }

        public AbstractCommand SendLogToDeveloperCommand { get; }

        private static IDesktopChannel Channel => AppModel.Instance.AppController.ChannelHandler;

        private void Read(AdvancedLogInfo info)
        {
            IsActive = info?.IsActive ?? false;
            PathOfLog = info?.PathOfLog;
            LogLevel = info?.LogLevel ?? default;
        }
    }
}
