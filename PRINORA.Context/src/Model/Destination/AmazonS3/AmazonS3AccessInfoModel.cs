using Net.Tortevik.PRINORA.Context.Model.Common;

namespace Net.Tortevik.PRINORA.Context.Model.Destination.AmazonS3
{
    /// <summary>The keys of an S3 account.</summary>
    public class AmazonS3AccessInfoModel : ModelBase
    {
        private string _accessKey;
        private string _secretKey;

        public string AccessKey
        {
            get => _accessKey;
            set => SetProperty(ref _accessKey, value);
        }

        public string SecretKey
        {
            get => _secretKey;
            set => SetProperty(ref _secretKey, value);
        }
    }
}
