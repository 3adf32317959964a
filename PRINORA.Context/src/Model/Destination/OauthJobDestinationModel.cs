using Net.Tortevik.PRINORA.Context.Model.Job;
using PRINORA.Channel.Contract.DataContract.Destination;
using PRINORA.Channel.Contract.DataContract.Enum;

namespace Net.Tortevik.PRINORA.Context.Model.Destination
{
    /// <summary>A cloud destination reached with a token (Box, Dropbox, Google Drive, OneDrive, Yandex.Disk).</summary>
    public abstract class OauthJobDestinationModel : BaseJobDestinationInfoModel
    {
        protected OauthJobDestinationModel(DestinationType destinationType, int jobId, int? destinationId, byte ord, BaseJobSettingsModel job, bool needEndPoint = false)
            : base(destinationType, jobId, destinationId, ord, job)
        {
            OauthToken = new OauthTokenInfoModel(destinationType, needEndPoint);
        }

        public OauthTokenInfoModel OauthToken { get; }

        public override string GetConfigurationName() => OauthToken.DisplayName;

        protected abstract TokenInfo GetToken(BaseJobDestintionInfo info);

        protected abstract void SetToken(BaseJobDestintionInfo info, TokenInfo token);

        protected override void OnLoaded(BaseJobDestintionInfo info)
        {
            OauthToken.Token = GetToken(info);
        }

        protected override void WriteTo(BaseJobDestintionInfo info)
        {
            SetToken(info, OauthToken.Token);
        }
    }
}
