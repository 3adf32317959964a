/*
 * Requests an upload link for Path with GET on disk/resources/upload, reads the reply as a
 * YDLinkResponseData, and uses the base class's default retries and retry rules.
 */
using Net.Tortevik.Client.Common.Meta;
using Net.Tortevik.Client.YandexDisk.Business.Model;
using RestSharp;

namespace Net.Tortevik.Client.YandexDisk.Business.Interaction
{
    public class YDGetUploadUrlRequest : YDRequestBase<YDLinkResponseData>
    {
        public YDGetUploadUrlRequest() : base("disk/resources/upload", Method.GET)
        {
        }

        public YDGetUploadUrlRequest(string path) : this()
        {
            Path = path;
        }

        [RestParameter("path")]
        public string Path { get; set; }
        [RestParameter("fields")]
        public string Fields { get; set; }
        [RestParameter("overwrite")]
        public bool Overwrite { get; set; }
    }
}
