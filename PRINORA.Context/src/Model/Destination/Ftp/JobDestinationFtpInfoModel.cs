using System;
using System.Collections.Generic;
using Net.Tortevik.PRINORA.Context.Model.Common;
using Net.Tortevik.PRINORA.Context.Model.Job;
using PRINORA.Channel.Contract.DataContract.Destination;
using PRINORA.Channel.Contract.DataContract.Destination.Ftp;

namespace Net.Tortevik.PRINORA.Context.Model.Destination.Ftp
{
    /// <summary>How an SFTP login proves itself.</summary>
    public enum AuthenticationMethod
    {
        Password,
        PrivateKey
    }

    /// <summary>An FTP, FTPS or SFTP server: where it is, and the login.</summary>
    public class JobDestinationFtpInfoModel : BaseJobDestinationInfoModel
    {
        public JobDestinationFtpInfoModel(int jobId, int? destinationId, byte ord, BaseJobSettingsModel job)
            : base(global::Net.Tortevik.PRINORA.Context.Model.Destination.DestinationType.Ftp, jobId, destinationId, ord, job)
        {
        }

        public FtpSettingsModel Settings { get; } = new FtpSettingsModel();

        public FtpAccessInfoModel AccessInfo { get; } = new FtpAccessInfoModel();

        public override string GetConfigurationName() => Settings.HostName;

        protected override void OnLoaded(BaseJobDestintionInfo info)
        {
            var ftp = (JobDestinationFtpInfo)info;
            Settings.Read(ftp.FtpDestinationSettingsInfo ?? new FtpDestinationSettingsInfo());
            AccessInfo.Read(ftp.FtpAccessInfo ?? new FtpAccessInfo());
        }

        protected override void WriteTo(BaseJobDestintionInfo info)
        {
            var ftp = (JobDestinationFtpInfo)info;
            ftp.FtpDestinationSettingsInfo = Settings.ToInfo(ftp.FtpDestinationSettingsInfo ?? new FtpDestinationSettingsInfo());
            ftp.FtpAccessInfo = AccessInfo.ToInfo();
        }
    }

    public class FtpSettingsModel : ModelBase
    {
        private string _hostName;
        private int _port = 21;
        private FtpProtocol _ftpProtocol;
        private bool _verifyServerFingerprint;
        private string _serverFingerprint;
        private FtpAdvancedSettingsModel _ftpAdvancedSettings = new FtpAdvancedSettingsModel(new FtpAdvancedSettingsInfo());

        public string HostName { get => _hostName; set => SetProperty(ref _hostName, value); }

        public int Port { get => _port; set => SetProperty(ref _port, value); }

        public FtpProtocol FtpProtocol { get => _ftpProtocol; set => SetProperty(ref _ftpProtocol, value); }

        /// <summary>The SFTP server's key is checked against ServerFingerprint.</summary>
        public bool VerifyServerFingerprint { get => _verifyServerFingerprint; set => SetProperty(ref _verifyServerFingerprint, value); }

        public string ServerFingerprint { get => _serverFingerprint; set => SetProperty(ref _serverFingerprint, value); }

        /// <summary>The connection's finer settings; the advanced window puts its edited copy in place.</summary>
        public FtpAdvancedSettingsModel FtpAdvancedSettings { get => _ftpAdvancedSettings; set => SetProperty(ref _ftpAdvancedSettings, value); }

        /// <summary>The settings that are missing or wrong: (property, message).</summary>
        public IEnumerable<Tuple<string, string>> EnumerateErrors()
        {
            if (string.IsNullOrWhiteSpace(HostName))
            {
                yield return Tuple.Create(nameof(HostName), "The server's address is missing.");
            }

            if (Port <= 0 || Port > 65535)
            {
                yield return Tuple.Create(nameof(Port), "The port is from 1 to 65535.");
            }
        }

        internal void Read(FtpDestinationSettingsInfo info)
        {
            HostName = info.HostName;
            Port = info.Port == 0 ? 21 : info.Port;
            FtpProtocol = info.FtpProtocol;
            VerifyServerFingerprint = info.VerifyServerFingerprint;
            ServerFingerprint = info.ServerFingerprint;
            FtpAdvancedSettings = new FtpAdvancedSettingsModel(info.FtpAdvancedSettings ?? new FtpAdvancedSettingsInfo());
        }

        internal FtpDestinationSettingsInfo ToInfo(FtpDestinationSettingsInfo info)
        {
            info.HostName = HostName;
            info.Port = Port;
            info.FtpProtocol = FtpProtocol;
            info.VerifyServerFingerprint = VerifyServerFingerprint;
            info.ServerFingerprint = ServerFingerprint;
            info.FtpAdvancedSettings = FtpAdvancedSettings.ToInfo();
            return info;
        }
    }

    public class FtpAdvancedSettingsModel : ModelBase, ICloneable
    {
        private FtpAdvancedSettingsInfo _info;

        public FtpAdvancedSettingsModel(FtpAdvancedSettingsInfo info)
        {
            _info = info;
        }

        /// <summary>The settings as the service keeps them; the window binds their fields.</summary>
        public FtpAdvancedSettingsInfo Info
        {
            get => _info;
            private set => SetProperty(ref _info, value);
        }

        /// <summary>Puts the contract's defaults back.</summary>
        public void SetDefault() => Info = new FtpAdvancedSettingsInfo();

        public object Clone() => new FtpAdvancedSettingsModel(ToInfo());

        internal FtpAdvancedSettingsInfo ToInfo() => new FtpAdvancedSettingsInfo
        {
            ConnectPassiveLater = Info.ConnectPassiveLater,
            DisableInvalidPassiveModeAddressWorkaround = Info.DisableInvalidPassiveModeAddressWorkaround,
            EnableControlConnectionFlushing = Info.EnableControlConnectionFlushing,
            PauseBeforeUploadClose = Info.PauseBeforeUploadClose,
            UseLargeBuffers = Info.UseLargeBuffers,
            PreferedSshHostKeyAlgorithm = Info.PreferedSshHostKeyAlgorithm,
            HostKeyAlgorithms = Info.HostKeyAlgorithms,
            EnableMlst = Info.EnableMlst
        };
    }

    public class FtpAccessInfoModel : ModelBase
    {
        private string _userName;
        private string _password;
        private string _sshPrivateKey;

        public ValueModel<AuthenticationMethod> AuthenticationMethod { get; } = new ValueModel<AuthenticationMethod>(Ftp.AuthenticationMethod.Password);

        public string UserName { get => _userName; set => SetProperty(ref _userName, value); }

        public string Password { get => _password; set => SetProperty(ref _password, value); }

        /// <summary>The SFTP private key (OpenSSH, base64).</summary>
        public string SshPrivateKey { get => _sshPrivateKey; set => SetProperty(ref _sshPrivateKey, value); }

        public IEnumerable<Tuple<string, string>> EnumerateErrors()
        {
            if (string.IsNullOrWhiteSpace(UserName))
            {
                yield return Tuple.Create(nameof(UserName), "The user name is missing.");
            }
        }

        internal void Read(FtpAccessInfo info)
        {
            UserName = info.Login;
            Password = info.Password;
            SshPrivateKey = info.SshPrivateKey;
            AuthenticationMethod.Value = info.AuthenticationMethod == global::PRINORA.Channel.Contract.DataContract.Network.AuthenticationMethod.PublicKey
                ? Ftp.AuthenticationMethod.PrivateKey
                : Ftp.AuthenticationMethod.Password;
        }

        internal FtpAccessInfo ToInfo() => new FtpAccessInfo
        {
            Login = UserName,
            Password = Password,
            SshPrivateKey = SshPrivateKey,
            AuthenticationMethod = AuthenticationMethod.Value == Ftp.AuthenticationMethod.PrivateKey
                ? global::PRINORA.Channel.Contract.DataContract.Network.AuthenticationMethod.PublicKey
                : global::PRINORA.Channel.Contract.DataContract.Network.AuthenticationMethod.Password
        };
    }
}
