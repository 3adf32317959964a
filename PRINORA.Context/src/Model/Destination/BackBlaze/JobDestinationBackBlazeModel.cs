using Net.Tortevik.PRINORA.Context.Model.Common;
using Net.Tortevik.PRINORA.Context.Model.Job;
using PRINORA.Channel.Contract.DataContract.Destination;
using PRINORA.Channel.Contract.DataContract.Destination.BackBlaze;
using PRINORA.Channel.Contract.DataContract.Enum;

namespace Net.Tortevik.PRINORA.Context.Model.Destination.BackBlaze
{
    /// <summary>A Backblaze B2 bucket, reached with an account id and an application key.</summary>
    public class JobDestinationBackBlazeModel : BaseJobDestinationInfoModel
    {
        private string _bucketName;

        public JobDestinationBackBlazeModel(int jobId, int? destinationId, byte ord, BaseJobSettingsModel job)
            : base(global::Net.Tortevik.PRINORA.Context.Model.Destination.DestinationType.BackBlaze, jobId, destinationId, ord, job)
        {
        }

        public BackBlazeAccessInfoModel AccessInfo { get; } = new BackBlazeAccessInfoModel();

        public string BucketName
        {
            get => _bucketName;
            set => SetProperty(ref _bucketName, value);
        }

        public override string GetConfigurationName() => BucketName;

        protected override void OnLoaded(BaseJobDestintionInfo info)
        {
            var b2 = (JobDestinationBackBlazeInfoDto)info;
            AccessInfo.AccountId = b2.BackBlazeAccessInfo?.AccountId;
            AccessInfo.ApplicationKey = b2.BackBlazeAccessInfo?.ApplicationKey;
            BucketName = b2.BackBlazeSettingsInfo?.BucketName;
        }

        protected override void WriteTo(BaseJobDestintionInfo info)
        {
            var b2 = (JobDestinationBackBlazeInfoDto)info;
            b2.BackBlazeAccessInfo = new BackBlazeAccessInfoDto { AccountId = AccessInfo.AccountId, ApplicationKey = AccessInfo.ApplicationKey };
            b2.BackBlazeSettingsInfo = new BackBlazeSettingsInfoDto { BucketName = BucketName };
        }
    }

    public class BackBlazeAccessInfoModel : ModelBase
    {
        private string _accountId;
        private string _applicationKey;

        public string AccountId
        {
            get => _accountId;
            set => SetProperty(ref _accountId, value);
        }

        public string ApplicationKey
        {
            get => _applicationKey;
            set => SetProperty(ref _applicationKey, value);
        }
    }
}
