using Net.Tortevik.PRINORA.Context.Model.Common;
using PRINORA.Channel.Contract.DataContract.AppOptions;
using PRINORA.Channel.Contract.Tools;

namespace Net.Tortevik.PRINORA.Context.Model.AppOptions
{
    /// <summary>The program's options that the service keeps (automatic update, error reports, statistics).</summary>
    public class AppOptionsModel : ModelBase
    {
        private bool _isAutoUpdateEnabled;
        private bool _isSendErrorReportEnabled;
        private bool _isUploadStatistic;
        private AppOptionsInfo _info = new AppOptionsInfo();

        public AppOptionsModel()
        {
            GetAppOptionsCommand = CommandFactory.Create(_ => Read(AppModel.Instance.AppController.ChannelHandler.RunF(service => service.GetAppOptions())));
            SetAppOptionsCommand = CommandFactory.Create(_ =>
            {
                _info.IsAutoUpdateEnabled = IsAutoUpdateEnabled;
                _info.IsSendErrorReportEnabled = IsSendErrorReportEnabled;
                _info.IsUploadStatistic = IsUploadStatistic;
                Read(AppModel.Instance.AppController.ChannelHandler.RunF(service => service.SetAppOptions(_info)));
            });
        }

        public bool IsAutoUpdateEnabled
        {
            get => _isAutoUpdateEnabled;
            set => SetProperty(ref _isAutoUpdateEnabled, value);
        }

        public bool IsSendErrorReportEnabled
        {
            get => _isSendErrorReportEnabled;
            set => SetProperty(ref _isSendErrorReportEnabled, value);
        }

        public bool IsUploadStatistic
        {
            get => _isUploadStatistic;
            set => SetProperty(ref _isUploadStatistic, value);
        }

        public AbstractCommand GetAppOptionsCommand { get; }

        public AbstractCommand SetAppOptionsCommand { get; }

        private void Read(AppOptionsInfo info)
        {
            _info = info ?? new AppOptionsInfo();
            IsAutoUpdateEnabled = _info.IsAutoUpdateEnabled;
            IsSendErrorReportEnabled = _info.IsSendErrorReportEnabled;
            IsUploadStatistic = _info.IsUploadStatistic;
        }
    }
}
