using Net.Tortevik.PRINORA.Context.Model.Job;
using PRINORA.Channel.Contract.DataContract.Destination;
using PRINORA.Channel.Contract.DataContract.Destination.YandexDisk;
using PRINORA.Channel.Contract.DataContract.Enum;

namespace Net.Tortevik.PRINORA.Context.Model.Destination.YandexDisk
{
    public class JobDestinationYandexDiskModel : OauthJobDestinationModel
    {
        public JobDestinationYandexDiskModel(int jobId, int? destinationId, byte ord, BaseJobSettingsModel job)
            : base(global::Net.Tortevik.PRINORA.Context.Model.Destination.DestinationType.YandexDisk, jobId, destinationId, ord, job)
        {
        }

        protected override TokenInfo GetToken(BaseJobDestintionInfo info) => ((JobDestinationYandexDiskInfoDto)info).YandexDiskAccessInfo;

        protected override void SetToken(BaseJobDestintionInfo info, TokenInfo token) => ((JobDestinationYandexDiskInfoDto)info).YandexDiskAccessInfo = token;
    }
}
