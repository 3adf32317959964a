using Net.Tortevik.PRINORA.Context.Model.Job;
using PRINORA.Channel.Contract.DataContract.Destination;
using PRINORA.Channel.Contract.DataContract.Destination.Box;
using PRINORA.Channel.Contract.DataContract.Enum;

namespace Net.Tortevik.PRINORA.Context.Model.Destination.Box
{
    public class JobDestinationBoxModel : OauthJobDestinationModel
    {
        public JobDestinationBoxModel(int jobId, int? destinationId, byte ord, BaseJobSettingsModel job)
            : base(global::Net.Tortevik.PRINORA.Context.Model.Destination.DestinationType.Box, jobId, destinationId, ord, job)
        {
        }

        protected override TokenInfo GetToken(BaseJobDestintionInfo info) => ((JobDestinationBoxInfo)info).BoxAccessInfo;

        protected override void SetToken(BaseJobDestintionInfo info, TokenInfo token) => ((JobDestinationBoxInfo)info).BoxAccessInfo = token;
    }
}
