using Net.Tortevik.PRINORA.Context.Model.Common;
using Net.Tortevik.PRINORA.Context.Model.Destination.AmazonS3;
using Net.Tortevik.PRINORA.Context.Model.Job;
using PRINORA.Channel.Contract.DataContract.Destination;
using PRINORA.Channel.Contract.DataContract.Destination.AmazonS3;
using PRINORA.Channel.Contract.DataContract.Destination.S3Compatible;
using PRINORA.Channel.Contract.DataContract.Enum;

namespace Net.Tortevik.PRINORA.Context.Model.Destination.S3Compatible
{
    /// <summary>A bucket of an S3-compatible storage (custom, Google Cloud, Wasabi, Aruba): its address and keys.</summary>
    public class JobDestinationS3CompatibleModel : BaseJobDestinationInfoModel
    {
        public JobDestinationS3CompatibleModel(int jobId, int? destinationId, byte ord, BaseJobSettingsModel job)
            : base(global::Net.Tortevik.PRINORA.Context.Model.Destination.DestinationType.S3Compatible, jobId, destinationId, ord, job)
        {
        }

        public AmazonS3AccessInfoModel AccessInfo { get; } = new AmazonS3AccessInfoModel();

        public S3CompatibleSettingsModel Settings { get; } = new S3CompatibleSettingsModel();

        public override string GetConfigurationName() => Settings.Bucket;

        protected override void OnLoaded(BaseJobDestintionInfo info)
        {
            var s3 = (JobDestinationS3CompatibleInfo)info;
            AccessInfo.AccessKey = s3.S3AccessInfo?.AccessKey;
            AccessInfo.SecretKey = s3.S3AccessInfo?.SecretKey;
            Settings.Read(s3.S3SettingsInfo ?? new S3CompatibleSettingsInfo());
        }

        protected override void WriteTo(BaseJobDestintionInfo info)
        {
            var s3 = (JobDestinationS3CompatibleInfo)info;
            s3.S3AccessInfo = new AmazonS3AccessInfo { AccessKey = AccessInfo.AccessKey, SecretKey = AccessInfo.SecretKey };
            s3.S3SettingsInfo = Settings.ToInfo(s3.S3SettingsInfo ?? new S3CompatibleSettingsInfo());
        }
    }

    public class S3CompatibleSettingsModel : ModelBase
    {
        private string _endPoint;
        private string _authenticationRegion;
        private string _bucket;
        private byte _presetType;

        public string EndPoint { get => _endPoint; set => SetProperty(ref _endPoint, value); }

        public string AuthenticationRegion { get => _authenticationRegion; set => SetProperty(ref _authenticationRegion, value); }

        public string Bucket { get => _bucket; set => SetProperty(ref _bucket, value); }

        /// <summary>The preset (028's S3PresetType) the settings came from.</summary>
        public byte PresetType { get => _presetType; set => SetProperty(ref _presetType, value); }

        internal void Read(S3CompatibleSettingsInfo info)
        {
            EndPoint = info.EndPoint;
            AuthenticationRegion = info.AuthenticationRegion;
            Bucket = info.Bucket;
            PresetType = info.PresetType;
        }

        internal S3CompatibleSettingsInfo ToInfo(S3CompatibleSettingsInfo info)
        {
            info.EndPoint = EndPoint;
            info.AuthenticationRegion = AuthenticationRegion;
            info.Bucket = Bucket;
            info.PresetType = PresetType;
            return info;
        }
    }
}
