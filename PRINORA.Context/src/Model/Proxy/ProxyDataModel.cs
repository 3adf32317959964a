using System.Collections.Generic;
using Net.Tortevik.PRINORA.Context.Model.Common;
using PRINORA.Channel.Contract.DataContract.Proxy;
using PRINORA.Channel.Contract.Tools;

namespace Net.Tortevik.PRINORA.Context.Model.Proxy
{
    /// <summary>The proxies the service goes through: for the web, for FTP and for SFTP.</summary>
    public class ProxyDataModel : ModelBase
    {
        private bool _expect100Continue;

        public ProxyDataModel()
        {
            LoadProxySettings = CommandFactory.Create(_ => Read(Channel.RunF(service => service.LoadProxySettingsInfo())));
            SaveProxySettings = CommandFactory.Create(_ =>
            {
                var info = new ProxySettingsInfo
                {
                    WebProxySettingsInfo = WebProxySettings.ToInfo(new WebProxySettingsInfo()),
                    FtpProxySettingsInfo = (FtpProxySettingsInfo)FtpProxySettings.ToInfo(new FtpProxySettingsInfo()),
                    SftpProxySettingsInfo = (SftpProxySettingsInfo)SFtpProxySettings.ToInfo(new SftpProxySettingsInfo()),
                    Expect100Continue = Expect100Continue
                };
                Channel.RunF(service => service.SaveProxySettings(info));
            });
            WebProxySettings = new WebProxyDataModel(this, null);
            FtpProxySettings = new FtpProxyDataModel(this, null);
            SFtpProxySettings = new SftpProxyDataModel(this, null);
        }

        public WebProxyDataModel WebProxySettings { get; private set; }

        public FtpProxyDataModel FtpProxySettings { get; private set; }

        public SftpProxyDataModel SFtpProxySettings { get; private set; }

        public bool Expect100Continue
        {
            get => _expect100Continue;
            set => SetProperty(ref _expect100Continue, value);
        }

        public AbstractCommand LoadProxySettings { get; }

        public AbstractCommand SaveProxySettings { get; }

        internal static IDesktopChannel Channel => AppModel.Instance.AppController.ChannelHandler;

        private void Read(ProxySettingsInfo info)
        {
            WebProxySettings = new WebProxyDataModel(this, info?.WebProxySettingsInfo);
            FtpProxySettings = new FtpProxyDataModel(this, info?.FtpProxySettingsInfo);
            SFtpProxySettings = new SftpProxyDataModel(this, info?.SftpProxySettingsInfo);
            Expect100Continue = info?.Expect100Continue ?? false;
            OnPropertyChanged(nameof(WebProxySettings));
            OnPropertyChanged(nameof(FtpProxySettings));
            OnPropertyChanged(nameof(SFtpProxySettings));
        }
    }

    /// <summary>A web proxy; TestCommand asks the service to go through it.</summary>
    public class WebProxyDataModel : ModelBase
    {
        private bool _enabled;
        private string _address;
        private bool _useDefaultCredentials;
        private string _userName;
        private string _password;
        private bool _bypass;

        public WebProxyDataModel(ProxyDataModel owner, WebProxySettingsInfo info)
        {
            Owner = owner;
            _enabled = info?.Enabled ?? false;
            _address = info?.Address;
            _useDefaultCredentials = info?.UseDefaultCredentials ?? false;
            _userName = info?.UserName;
            _password = info?.Password;
            _bypass = info?.Bypass ?? false;
            TestCommand = CommandFactory.Create(parameter =>
            {
                var args = parameter as TestArgsModel;
                var passed = Test(args?.Argument);
                if (args != null)
                {
                    args.IsSucces = passed;
                }

                if (!passed)
                {
                    throw new System.InvalidOperationException("The proxy did not pass the test.");
                }
            });
        }

        protected ProxyDataModel Owner { get; }

        public bool Enabled { get => _enabled; set => SetProperty(ref _enabled, value); }

        public string Address { get => _address; set => SetProperty(ref _address, value); }

        public bool UseDefaultCredentials { get => _useDefaultCredentials; set => SetProperty(ref _useDefaultCredentials, value); }

        public string UserName { get => _userName; set => SetProperty(ref _userName, value); }

        public string Password { get => _password; set => SetProperty(ref _password, value); }

        public bool Bypass { get => _bypass; set => SetProperty(ref _bypass, value); }

        /// <summary>Tests the proxy; an FTP or SFTP proxy is given the server to reach (a host and port pair) as the TestArgsModel's argument.</summary>
        public AbstractCommand TestCommand { get; }

        internal virtual WebProxySettingsInfo ToInfo(WebProxySettingsInfo info)
        {
            info.Enabled = Enabled;
            info.Address = Address;
            info.UseDefaultCredentials = UseDefaultCredentials;
            info.UserName = UserName;
            info.Password = Password;
            info.Bypass = Bypass;
            return info;
        }

        protected virtual bool Test(object argument)
        {
            var info = ToInfo(new WebProxySettingsInfo());
            return ProxyDataModel.Channel.RunF(service => service.TestWebProxySettings(info, Owner.Expect100Continue));
        }
    }

    public class FtpProxyDataModel : WebProxyDataModel
    {
        private FtpProxyType _ftpProxyType;
        private int _port;

        public FtpProxyDataModel(ProxyDataModel owner, FtpProxySettingsInfo info) : base(owner, info)
        {
            _ftpProxyType = info?.FtpProxyType ?? FtpProxyType.Socks4;
            _port = info?.Port ?? 0;
        }

        public FtpProxyType FtpProxyType { get => _ftpProxyType; set => SetProperty(ref _ftpProxyType, value); }

        public int Port { get => _port; set => SetProperty(ref _port, value); }

        internal override WebProxySettingsInfo ToInfo(WebProxySettingsInfo info)
        {
            var ftp = (FtpProxySettingsInfo)base.ToInfo(info);
            ftp.FtpProxyType = FtpProxyType;
            ftp.Port = Port;
            return ftp;
        }

        protected override bool Test(object argument)
        {
            var server = (KeyValuePair<string, int>)argument;
            var info = (FtpProxySettingsInfo)ToInfo(new FtpProxySettingsInfo());
            return ProxyDataModel.Channel.RunF(service => service.TestFtpProxySettings(info, server.Key, server.Value, Owner.Expect100Continue));
        }
    }

    public class SftpProxyDataModel : FtpProxyDataModel
    {
        private PortRangeType _portRangeType;
        private int _localPort;
        private int _minPort;
        private int _maxPort;

        public SftpProxyDataModel(ProxyDataModel owner, SftpProxySettingsInfo info) : base(owner, info)
        {
            _portRangeType = info?.PortRangeType ?? PortRangeType.Any;
            _localPort = info?.LocalPort ?? 0;
            _minPort = info?.MinPort ?? 0;
            _maxPort = info?.MaxPort ?? 0;
        }

        public PortRangeType PortRangeType { get => _portRangeType; set => SetProperty(ref _portRangeType, value); }

        public int LocalPort { get => _localPort; set => SetProperty(ref _localPort, value); }

        public int MinPort { get => _minPort; set => SetProperty(ref _minPort, value); }

        public int MaxPort { get => _maxPort; set => SetProperty(ref _maxPort, value); }

        internal override WebProxySettingsInfo ToInfo(WebProxySettingsInfo info)
        {
            var sftp = (SftpProxySettingsInfo)base.ToInfo(info);
            sftp.PortRangeType = PortRangeType;
            sftp.LocalPort = LocalPort;
            sftp.MinPort = MinPort;
            sftp.MaxPort = MaxPort;
            return sftp;
        }

        protected override bool Test(object argument)
        {
            var server = (KeyValuePair<string, int>)argument;
            var info = (SftpProxySettingsInfo)ToInfo(new SftpProxySettingsInfo());
            return ProxyDataModel.Channel.RunF(service => service.TestSFtpProxySettings(info, server.Key, server.Value, Owner.Expect100Continue));
        }
    }
}
