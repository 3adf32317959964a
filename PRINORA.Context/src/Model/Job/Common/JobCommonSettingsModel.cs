using Net.Tortevik.PRINORA.Context.Model.Common;
using PRINORA.Channel.Contract.DataContract;
using PRINORA.Channel.Contract.Tools;

namespace Net.Tortevik.PRINORA.Context.Model.Job.Common
{
    /// <summary>The settings every job shares, as the service keeps them: the temporary folder.</summary>
    public class JobCommonSettingsModel : ModelBase
    {
        private string _tempFolder;
        private bool _isInstalled7Zip;

        public JobCommonSettingsModel()
        {
            LoadJobCommonSettingsCommand = CommandFactory.Create(_ =>
            {
                var info = AppModel.Instance.AppController.ChannelHandler.RunF(service => service.GetJobCommonInfo()) ?? new JobCommonSettingsInfo();
                TempFolder = info.TempFolder;
                IsInstalled7Zip = info.IsInstalled7Zip;
            });
            SaveJobCommonSettingsCommand = CommandFactory.Create(_ =>
            {
                var info = new JobCommonSettingsInfo { TempFolder = TempFolder, IsInstalled7Zip = IsInstalled7Zip };
                AppModel.Instance.AppController.ChannelHandler.RunF(service => service.SaveJobCommonInfo(info));
            });
        }

        public string TempFolder
        {
            get => _tempFolder;
            set => SetProperty(ref _tempFolder, value);
        }

        public bool IsInstalled7Zip
        {
            get => _isInstalled7Zip;
            private set => SetProperty(ref _isInstalled7Zip, value);
        }

        /// <summary>The proxies the service goes through.</summary>
        public Proxy.ProxyDataModel ProxySettings { get; } = new Proxy.ProxyDataModel();

        public AbstractCommand LoadJobCommonSettingsCommand { get; }

        public AbstractCommand SaveJobCommonSettingsCommand { get; }
    }
}
