/*
 * Wraps the deserialized data from YDRequestBase.ExecuteAsync; Data can be null, because
 * YDListResourcesRequest returns null for a missing path.
 */
using Net.Tortevik.Client.YandexDisk.Business.Model;

namespace Net.Tortevik.Client.YandexDisk.Business.Interaction
{
    public class YDResponse<TResponseData> where TResponseData : IYDErrorData
    {
        public YDResponse(TResponseData data)
        {
            Data = data;
        }

        public TResponseData Data { get; }
    }
}
