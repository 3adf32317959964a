using Net.Tortevik.PRINORA.Context.Model.Job;
using PRINORA.Channel.Contract.DataContract.Destination;
using PRINORA.Channel.Contract.DataContract.Destination.GoogleDrive;
using PRINORA.Channel.Contract.DataContract.Enum;

namespace Net.Tortevik.PRINORA.Context.Model.Destination.GoogleDrive
{
    public class JobDestinationGoogleDriveModel : OauthJobDestinationModel
    {
        public JobDestinationGoogleDriveModel(int jobId, int? destinationId, byte ord, BaseJobSettingsModel job)
            : base(global::Net.Tortevik.PRINORA.Context.Model.Destination.DestinationType.GoogleDrive, jobId, destinationId, ord, job)
        {
        }

        protected override TokenInfo GetToken(BaseJobDestintionInfo info) => ((JobDestinationGoogleDriveInfo)info).GoogleDriveAccessInfo;

        protected override void SetToken(BaseJobDestintionInfo info, TokenInfo token) => ((JobDestinationGoogleDriveInfo)info).GoogleDriveAccessInfo = token;
    }
}
