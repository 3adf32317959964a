/*
 * Fetches the disk summary with GET on disk, sending no parameters and relying on the base class
 * for retries and JSON handling.
 */
using Net.Tortevik.Client.YandexDisk.Business.Model;
using RestSharp;

namespace Net.Tortevik.Client.YandexDisk.Business.Interaction
{
    public class YDGetDiskInfoRequest : YDRequestBase<YDDiskResponseData>
    {
        public YDGetDiskInfoRequest() : base("disk", Method.GET)
        {
        }
    }
}
