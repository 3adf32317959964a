using System;
using Net.Tortevik.PRINORA.Context.Model.Common;
using Dto = PRINORA.Channel.Contract.DataContract.JobInfo.Email;

namespace Net.Tortevik.PRINORA.Context.Model.Job.JobInfo.Email
{
    /// <summary>The e-mails a backup job sends: on or off, to whom on success and on failure, and through which server.</summary>
    public class EmailInfoModel : ModelBase
    {
        private readonly Dto.EmailInfo _info;
        private bool _isEnabled;
        private string _success;
        private string _failure;
        private EmailAdvancedSettingsModel _emailAdvancedSettings;

        public EmailInfoModel(Dto.EmailInfo info)
        {
            _info = info ?? new Dto.EmailInfo();
            _isEnabled = _info.Enabled;
            _success = _info.Success;
            _failure = _info.Failure;
            _emailAdvancedSettings = new EmailAdvancedSettingsModel(_info.EmailAdvancedSettingsInfo ?? new Dto.EmailAdvancedSettingsInfo());
        }

        public bool IsEnabled
        {
            get => _isEnabled;
            set => SetProperty(ref _isEnabled, value);
        }

        /// <summary>Where the success e-mails go.</summary>
        public string Success
        {
            get => _success;
            set => SetProperty(ref _success, value);
        }

        /// <summary>Where the failure e-mails go.</summary>
        public string Failure
        {
            get => _failure;
            set => SetProperty(ref _failure, value);
        }

        /// <summary>The mail server; the settings window puts its edited copy in place.</summary>
        public EmailAdvancedSettingsModel EmailAdvancedSettings
        {
            get => _emailAdvancedSettings;
            set => SetProperty(ref _emailAdvancedSettings, value);
        }

        internal Dto.EmailInfo ToInfo()
        {
            _info.Enabled = IsEnabled;
            _info.Success = Success;
            _info.Failure = Failure;
            _info.EmailAdvancedSettingsInfo = EmailAdvancedSettings.ToInfo();
            return _info;
        }
    }

    /// <summary>The mail server a job's e-mails go through.</summary>
    public class EmailAdvancedSettingsModel : ModelBase, ICloneable
    {
        private Dto.EmailType _emailType;
        private string _fromEmail;
        private string _smtpMailServer;
        private ushort _portMailServer;
        private bool _isActiveAuth;
        private bool _enableSsl;
        private string _userName;
        private string _password;

        public EmailAdvancedSettingsModel(Dto.EmailAdvancedSettingsInfo info)
        {
            _emailType = info.EmailType;
            _fromEmail = info.FromEmail;
            _smtpMailServer = info.SmtpMailServer;
            _portMailServer = info.PortMailServer;
            _isActiveAuth = info.IsActiveAuth;
            _enableSsl = info.EnableSsl;
            _userName = info.UserName;
            _password = info.Password;
        }

        public Dto.EmailType EmailType
        {
            get => _emailType;
            set => SetProperty(ref _emailType, value);
        }

        public string FromEmail
        {
            get => _fromEmail;
            set => SetProperty(ref _fromEmail, value);
        }

        public string SmtpMailServer
        {
            get => _smtpMailServer;
            set => SetProperty(ref _smtpMailServer, value);
        }

        public ushort PortMailServer
        {
            get => _portMailServer;
            set => SetProperty(ref _portMailServer, value);
        }

        public bool IsActiveAuth
        {
            get => _isActiveAuth;
            set => SetProperty(ref _isActiveAuth, value);
        }

        public bool EnableSsl
        {
            get => _enableSsl;
            set => SetProperty(ref _enableSsl, value);
        }

        public string UserName
        {
            get => _userName;
            set => SetProperty(ref _userName, value);
        }

        public string Password
        {
            get => _password;
            set => SetProperty(ref _password, value);
        }

        /// <summary>A server and a sender are set, and the login when the server asks for one.</summary>
        public bool IsModelValid => !string.IsNullOrWhiteSpace(SmtpMailServer) && !string.IsNullOrWhiteSpace(FromEmail)
                                    && (!IsActiveAuth || !string.IsNullOrWhiteSpace(UserName));

        public object Clone() => new EmailAdvancedSettingsModel(ToInfo());

        internal Dto.EmailAdvancedSettingsInfo ToInfo()
        {
            return new Dto.EmailAdvancedSettingsInfo
            {
                EmailType = EmailType,
                FromEmail = FromEmail,
                SmtpMailServer = SmtpMailServer,
                PortMailServer = PortMailServer,
                IsActiveAuth = IsActiveAuth,
                EnableSsl = EnableSsl,
                UserName = UserName,
                Password = Password
            };
        }
    }
}
