using Net.Tortevik.PRINORA.Context.Model.Job;
using PRINORA.Channel.Contract.DataContract.Destination;
using PRINORA.Channel.Contract.DataContract.Destination.OneDrive4Business;
using PRINORA.Channel.Contract.DataContract.Enum;

namespace Net.Tortevik.PRINORA.Context.Model.Destination.OneDrive4Business
{
    /// <summary>OneDrive for Business: the SharePoint site's address is asked for before the sign-in.</summary>
    public class JobDestinationOneDrive4BusinessModel : OauthJobDestinationModel
    {
        public JobDestinationOneDrive4BusinessModel(int jobId, int? destinationId, byte ord, BaseJobSettingsModel job)
            : base(global::Net.Tortevik.PRINORA.Context.Model.Destination.DestinationType.OneDriveForBusiness, jobId, destinationId, ord, job, true)
        {
        }

        protected override TokenInfo GetToken(BaseJobDestintionInfo info)
        {
            var business = (JobDestinationOneDrive4BusinessInfo)info;
            OauthToken.EndpointUrl = business.OneDriveForBusinessSettings?.EndPoint;
            return business.OneDrive4BusinessAccessInfo;
        }

        protected override void SetToken(BaseJobDestintionInfo info, TokenInfo token)
        {
            var business = (JobDestinationOneDrive4BusinessInfo)info;
            business.OneDrive4BusinessAccessInfo = token;
            business.OneDriveForBusinessSettings ??= new OneDriveForBusinessSettingsInfo();
            business.OneDriveForBusinessSettings.EndPoint = OauthToken.EndpointUrl;
        }
    }
}
