/*
 * Requests a download link for Path with GET on disk/resources/download and reads the reply as a
 * YDLinkResponseData.
 */
using System.Net;
using Net.Tortevik.Client.Common.Meta;
using Net.Tortevik.Client.YandexDisk.Business.Model;
using RestSharp;

namespace Net.Tortevik.Client.YandexDisk.Business.Interaction
{
    public class YDGetDownloadUrlRequest : YDRequestBase<YDLinkResponseData>
    {
        public YDGetDownloadUrlRequest() : base("disk/resources/download", Method.GET)
        {
        }

        public YDGetDownloadUrlRequest(string path) : this()
        {
            Path = path;
        }

        [RestParameter("path")]
        public string Path { get; set; }

        [RestParameter("fields")]
        public string Fields { get; set; }

        /// <summary>
        /// Adds a completed 404 to the base retry cases, so a missing resource is retried up to
        /// GetRetryCount times (3 by default) before the failure propagates; &amp;&amp; binds
        /// tighter than ||, so only completed replies qualify.
        /// </summary>
        protected override bool IsRetryAllowed(IRestResponse<YDLinkResponseData> response)
        {
            var result = base.IsRetryAllowed(response) ||
                         response.ResponseStatus == ResponseStatus.Completed && response.StatusCode == HttpStatusCode.NotFound;

            return result;
        }
    }
}
