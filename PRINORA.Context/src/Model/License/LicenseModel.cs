using System;
using Net.Tortevik.PRINORA.Context.Model.Common;
using Net.Tortevik.SqlBak.Provider.Business;
using Net.Tortevik.SqlBak.Provider.Context;
using PRINORA.Channel.Contract.DataContract.License;
using PRINORA.Channel.Contract.Tools;

namespace Net.Tortevik.PRINORA.Context.Model.License
{
    /// <summary>
    /// The licence as the service reports it. Nothing here decides a licence: every change (activation,
    /// refresh, removal) is the service's answer, and the service's UpdateLicense callback replaces it too.
    /// </summary>
    public class LicenseModel : ModelBase
    {
        private LicenseType _licenseType;
        private string _licenseKey;
        private bool _alert;
        private string _applicationKey;
        private string _computerName;
        private DateTime? _stopTrialDate;
        private DateTime _stopSubscriptionDate;
        private string _badRequestMessage;

        public LicenseModel()
        {
            UpdateLicenseCommand = CommandFactory.Create(_ => Apply(Channel.RunF(service => service.GetLicense(false))));
            RefreshLicenseCommand = CommandFactory.Create(_ => Apply(Channel.RunF(service => service.GetLicense(true))));
            ActivateLicenseKeyCommand = CommandFactory.Create(parameter =>
            {
                var key = (parameter as TestArgsModel)?.Argument as string ?? parameter as string;
                Apply(Channel.RunF(service => service.ActivateLicenseKey(key)));
            });
            RemoveLicenseCommand = CommandFactory.Create(_ => Apply(Channel.RunF(service => service.RemoveLicense())));
        }

        public LicenseType LicenseType
        {
            get => _licenseType;
            private set => SetProperty(ref _licenseType, value);
        }

        public string LicenseKey
        {
            get => _licenseKey;
            private set => SetProperty(ref _licenseKey, value);
        }

        /// <summary>The licence alert bar of the main window; the user may close it.</summary>
        public bool Alert
        {
            get => _alert;
            set => SetProperty(ref _alert, value);
        }

        /// <summary>The key this installation runs jobs under.</summary>
        public string ApplicationKey
        {
            get => _applicationKey;
            private set => SetProperty(ref _applicationKey, value);
        }

        public string ComputerName
        {
            get => _computerName;
            private set => SetProperty(ref _computerName, value);
        }

        public DateTime? StopTrialDate
        {
            get => _stopTrialDate;
            private set => SetProperty(ref _stopTrialDate, value);
        }

        public DateTime StopSubscriptionDate
        {
            get => _stopSubscriptionDate;
            private set => SetProperty(ref _stopSubscriptionDate, value);
        }

        /// <summary>Why the service refused the last key, if it did.</summary>
        public string BadRequestMessage
        {
            get => _badRequestMessage;
            private set => SetProperty(ref _badRequestMessage, value);
        }

        public LicenseEndpointInfo EndPoints { get; private set; } = new LicenseEndpointInfo();

        public AppAboutModel About { get; } = new AppAboutModel();

        public AbstractCommand UpdateLicenseCommand { get; }

        public AbstractCommand RefreshLicenseCommand { get; }

        public AbstractCommand ActivateLicenseKeyCommand { get; }

        public AbstractCommand RemoveLicenseCommand { get; }

        /// <summary>Takes the licence the service gives.</summary>
        public void Apply(LicenseInfo info)
        {
            if (info == null)
            {
                return;
            }

            LicenseType = info.LicenseType;
            LicenseKey = info.LicenseKey;
            Alert = info.Alert;
            ApplicationKey = info.ApplicationKey;
            ComputerName = info.ComputerName;
            StopTrialDate = info.StopTrialDate;
            StopSubscriptionDate = info.StopSubscriptionDate;
            BadRequestMessage = info.BadRequestMessage;
            EndPoints = info.LicenseEndpoint ?? new LicenseEndpointInfo();
            OnPropertyChanged(nameof(EndPoints));
        }

        private static IDesktopChannel Channel => AppModel.Instance.AppController.ChannelHandler;
    }
}
