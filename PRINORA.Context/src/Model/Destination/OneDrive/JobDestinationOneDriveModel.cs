using Net.Tortevik.PRINORA.Context.Model.Job;
using PRINORA.Channel.Contract.DataContract.Destination;
using PRINORA.Channel.Contract.DataContract.Destination.OneDrive;
using PRINORA.Channel.Contract.DataContract.Enum;

namespace Net.Tortevik.PRINORA.Context.Model.Destination.OneDrive
{
    public class JobDestinationOneDriveModel : OauthJobDestinationModel
    {
        public JobDestinationOneDriveModel(int jobId, int? destinationId, byte ord, BaseJobSettingsModel job)
            : base(global::Net.Tortevik.PRINORA.Context.Model.Destination.DestinationType.OneDrive, jobId, destinationId, ord, job)
        {
        }

        protected override TokenInfo GetToken(BaseJobDestintionInfo info) => ((JobDestinationOneDriveInfo)info).OneDriveAccessInfo;

        protected override void SetToken(BaseJobDestintionInfo info, TokenInfo token) => ((JobDestinationOneDriveInfo)info).OneDriveAccessInfo = token;
    }
}
