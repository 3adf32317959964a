using System;
using System.Collections.Generic;
using Net.Tortevik.PRINORA.Context.Model.Common;
using Net.Tortevik.PRINORA.Context.Model.Job;
using PRINORA.Channel.Contract.DataContract;
using PRINORA.Channel.Contract.DataContract.Destination;
using PRINORA.Channel.Contract.DataContract.Destination.Folder;
using PRINORA.Channel.Contract.DataContract.Enum;
using PRINORA.Channel.Contract.Tools;

namespace Net.Tortevik.PRINORA.Context.Model.Destination
{
    /// <summary>
    /// The settings of one destination of a job, as the destination window edits them: read from the service
    /// (a new destination gets the service's defaults), tested, and saved for the job.
    /// </summary>
    /// <summary>A destination whose advanced settings can be shown or hidden.</summary>
    public interface IWithAdvancedSettings
    {
        bool IsFilledAdvancedSettings { get; set; }
    }

    public class BaseJobDestinationInfoModel : ModelBase, IWithAdvancedSettings
    {
        private bool _isFilledAdvancedSettings;
        private readonly BaseJobSettingsModel _job;
        private BaseJobDestintionInfo _info;
        private int? _destinationId;
        private ElementInfoModel _elementInfo = new ElementInfoModel();

        public BaseJobDestinationInfoModel(DestinationType destinationType, int jobId, int? destinationId, byte ord, BaseJobSettingsModel job)
        {
            _job = job;
            JobId = jobId;
            _destinationId = destinationId;
            Ord = ord;
            DestinationType = new ValueModel<DestinationType>(destinationType);
            JobDestinationSettings = new BaseJobDestinationSettingsModel();
            LoadDestinationSettingCommand = CommandFactory.Create(_ => Load());
            TestDestination = CommandFactory.Create(parameter => Test(parameter as TestArgsModel));
            SaveDestinationSettingCommand = CommandFactory.Create(_ => Save());
        }

        public static BaseJobDestinationInfoModel CreateJobDestinationInfoModel(DestinationType destinationType, int jobId, int? destinationId, byte ord, BaseJobSettingsModel job, object destinationTypeItem)
        {
            switch (destinationType)
            {
                case global::Net.Tortevik.PRINORA.Context.Model.Destination.DestinationType.Folder:
                    return new FolderDestinationInfoModel(jobId, destinationId, ord, job);
                case global::Net.Tortevik.PRINORA.Context.Model.Destination.DestinationType.Box:
                    return new Box.JobDestinationBoxModel(jobId, destinationId, ord, job);
                case global::Net.Tortevik.PRINORA.Context.Model.Destination.DestinationType.Dropbox:
                    return new Dropbox.JobDestinationDropboxModel(jobId, destinationId, ord, job);
                case global::Net.Tortevik.PRINORA.Context.Model.Destination.DestinationType.GoogleDrive:
                    return new GoogleDrive.JobDestinationGoogleDriveModel(jobId, destinationId, ord, job);
                case global::Net.Tortevik.PRINORA.Context.Model.Destination.DestinationType.OneDrive:
                    return new OneDrive.JobDestinationOneDriveModel(jobId, destinationId, ord, job);
                case global::Net.Tortevik.PRINORA.Context.Model.Destination.DestinationType.OneDriveForBusiness:
                    return new OneDrive4Business.JobDestinationOneDrive4BusinessModel(jobId, destinationId, ord, job);
                case global::Net.Tortevik.PRINORA.Context.Model.Destination.DestinationType.YandexDisk:
                    return new YandexDisk.JobDestinationYandexDiskModel(jobId, destinationId, ord, job);
                case global::Net.Tortevik.PRINORA.Context.Model.Destination.DestinationType.Ftp:
                    return new Ftp.JobDestinationFtpInfoModel(jobId, destinationId, ord, job);
                case global::Net.Tortevik.PRINORA.Context.Model.Destination.DestinationType.BackBlaze:
                    return new BackBlaze.JobDestinationBackBlazeModel(jobId, destinationId, ord, job);
                case global::Net.Tortevik.PRINORA.Context.Model.Destination.DestinationType.S3Compatible:
                    return new S3Compatible.JobDestinationS3CompatibleModel(jobId, destinationId, ord, job);
                default:
                    return new BaseJobDestinationInfoModel(destinationType, jobId, destinationId, ord, job);
            }
        }

        public int JobId { get; }

        public byte Ord { get; }

        public ValueModel<DestinationType> DestinationType { get; }

        public int? DestinationId
        {
            get => _destinationId;
            private set => SetProperty(ref _destinationId, value);
        }

        /// <summary>The destination as the job's list names it.</summary>
        public (DestinationType DestinationType, int? DestinationId) DestinationItem => (DestinationType.Value, DestinationId);

        public BaseJobDestinationSettingsModel JobDestinationSettings { get; }

        /// <summary>The advanced settings are shown.</summary>
        public bool IsFilledAdvancedSettings
        {
            get => _isFilledAdvancedSettings;
            set => SetProperty(ref _isFilledAdvancedSettings, value);
        }

        /// <summary>The job the destination belongs to.</summary>
        public BaseJobSettingsModel BaseJobSettingsModel => _job;

        public ElementInfoModel ElementInfo
        {
            get => _elementInfo;
            set => SetProperty(ref _elementInfo, value);
        }

        /// <summary>The settings as the service keeps them; null until loaded.</summary>
        public BaseJobDestintionInfo Info
        {
            get => _info;
            private set
            {
                _info = value;
                OnPropertyChanged(nameof(Info));
                OnLoaded(value);
            }
        }

        public AbstractCommand LoadDestinationSettingCommand { get; }

        /// <summary>Tests the settings as they stand; a failed test fails the command with the service's message.</summary>
        public AbstractCommand TestDestination { get; }

        /// <summary>Saves the settings for the job; a new destination gets its id.</summary>
        public AbstractCommand SaveDestinationSettingCommand { get; }

        public virtual string GetConfigurationName() => Info?.ConfigurationName;

        protected virtual void OnLoaded(BaseJobDestintionInfo info)
        {
        }

        /// <summary>Puts what the window edited into the settings sent to the service.</summary>
        protected virtual void WriteTo(BaseJobDestintionInfo info)
        {
        }

        private void Load()
        {
            var channel = AppModel.Instance.AppController.ChannelHandler;
            var type = DestinationType.Value.ToService();
            Info = DestinationId == null
                ? channel.RunF(service => service.LoadDefaultDestinationSettings(JobId, type, null))
                : channel.RunF(service => service.LoadDestinationSettings(JobId, DestinationId.Value, type, null));
            JobDestinationSettings.Read(Info.JobDestinationSettings);
            ElementInfo = new ElementInfoModel(Info.ElementInfo);
        }

        private BaseJobDestintionInfo Collect()
        {
            if (Info == null)
            {
                Load();
            }

            Info.JobId = JobId;
            Info.DestinationId = DestinationId;
            Info.Ord = Ord;
            Info.ElementInfo = ElementInfo.ToInfo();
            Info.JobDestinationSettings = JobDestinationSettings.Write(Info.JobDestinationSettings);
            WriteTo(Info);
            return Info;
        }

        /// <summary>Tests the settings as they stand and gives the service's whole answer (what it found of the server too).</summary>
        internal global::PRINORA.Channel.Contract.DataContract.JobInfo.Email.TestResultInfo RequestServerData(IDictionary<string, string> parameters)
        {
            var info = Collect();
            var type = DestinationType.Value.ToService();
            return AppModel.Instance.AppController.ChannelHandler.RunF(service => service.TestDestination(type, info, new Dictionary<string, string>(parameters)));
        }

        private void Test(TestArgsModel args)
        {
            var info = Collect();
            var type = DestinationType.Value.ToService();
            var result = AppModel.Instance.AppController.ChannelHandler.RunF(service => service.TestDestination(type, info, new Dictionary<string, string>()));
            if (args != null)
            {
                args.IsSucces = result.IsSuccess;
                args.ErrorMessage = result.Message;
            }

            if (!result.IsSuccess)
            {
                throw new InvalidOperationException(result.Message);
            }
        }

        private void Save()
        {
            var info = Collect();
            var type = DestinationType.Value.ToService();
            var saved = AppModel.Instance.AppController.ChannelHandler.RunF(service => service.SaveDestinationSettings(type, info));
            DestinationId = saved.Destination.Id;
            info.DestinationId = DestinationId;
        }
    }

    /// <summary>The backup settings that every destination has: the job's subfolder, the emergency flag, how long to keep.</summary>
    public class BaseJobDestinationSettingsModel : ModelBase
    {
        private string _path;
        private bool _isEmergency;
        private bool _isDefaultAdvancedSetting = true;

        public string Path
        {
            get => _path;
            set => SetProperty(ref _path, value);
        }

        public bool IsEmergency
        {
            get => _isEmergency;
            set => SetProperty(ref _isEmergency, value);
        }

        public bool IsDefaultAdvancedSetting
        {
            get => _isDefaultAdvancedSetting;
            set => SetProperty(ref _isDefaultAdvancedSetting, value);
        }

        public KeepInfo KeepInfo { get; private set; }

        /// <summary>True while nothing but the defaults is set: no subfolder and nothing kept for a limited time.</summary>
        public bool EvaluateIsDefaultAdvancedSetting() => string.IsNullOrEmpty(Path) && (KeepInfo == null || (KeepInfo.Days == 0 && KeepInfo.Months == 0));

        internal void Read(JobDestinationSettings settings)
        {
            Path = settings?.Path;
            IsEmergency = settings?.JobDestinationType == JobDestinationType.Emergency;
            KeepInfo = settings?.KeepInfo;
        }

        internal JobDestinationSettings Write(JobDestinationSettings settings)
        {
            settings ??= new JobDestinationSettings { KeepInfo = new KeepInfo() };
            settings.Path = Path;
            settings.JobDestinationType = IsEmergency ? JobDestinationType.Emergency : JobDestinationType.General;
            return settings;
        }
    }

    /// <summary>A folder destination: its path, and the login for a network share.</summary>
    public class FolderDestinationInfoModel : BaseJobDestinationInfoModel
    {
        private string _folderPath;
        private string _login;
        private string _password;

        public FolderDestinationInfoModel(int jobId, int? destinationId, byte ord, BaseJobSettingsModel job)
            : base(global::Net.Tortevik.PRINORA.Context.Model.Destination.DestinationType.Folder, jobId, destinationId, ord, job)
        {
        }

        public string FolderPath
        {
            get => _folderPath;
            set => SetProperty(ref _folderPath, value);
        }

        public string Login
        {
            get => _login;
            set => SetProperty(ref _login, value);
        }

        public string Password
        {
            get => _password;
            set => SetProperty(ref _password, value);
        }

        public override string GetConfigurationName() => FolderPath;

        protected override void OnLoaded(BaseJobDestintionInfo info)
        {
            var folder = (JobDestinationFolderInfo)info;
            FolderPath = folder.FolderDestinationSettingsInfo?.Path;
            Login = folder.FolderAccessInfo?.Login;
            Password = folder.FolderAccessInfo?.Password;
        }

        protected override void WriteTo(BaseJobDestintionInfo info)
        {
            var folder = (JobDestinationFolderInfo)info;
            folder.FolderDestinationSettingsInfo ??= new FolderDestinationSettingsInfo();
            folder.FolderDestinationSettingsInfo.Path = FolderPath;
            folder.FolderAccessInfo ??= new FolderAccessInfo();
            folder.FolderAccessInfo.Login = Login;
            folder.FolderAccessInfo.Password = Password;
        }
    }
}
