using Net.Tortevik.PRINORA.Context.Model.Job;
using PRINORA.Channel.Contract.DataContract.Destination;
using PRINORA.Channel.Contract.DataContract.Destination.Dropbox;
using PRINORA.Channel.Contract.DataContract.Enum;

namespace Net.Tortevik.PRINORA.Context.Model.Destination.Dropbox
{
    public class JobDestinationDropboxModel : OauthJobDestinationModel
    {
        public JobDestinationDropboxModel(int jobId, int? destinationId, byte ord, BaseJobSettingsModel job)
            : base(global::Net.Tortevik.PRINORA.Context.Model.Destination.DestinationType.Dropbox, jobId, destinationId, ord, job)
        {
        }

        protected override TokenInfo GetToken(BaseJobDestintionInfo info) => ((JobDestinationDropboxInfo)info).Token;

        protected override void SetToken(BaseJobDestintionInfo info, TokenInfo token) => ((JobDestinationDropboxInfo)info).Token = token;
    }
}
