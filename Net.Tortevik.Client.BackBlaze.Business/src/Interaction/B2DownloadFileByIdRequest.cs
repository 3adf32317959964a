/*
 * Downloads a file by its id. The body stream and optional range go to the base class, and
 * GetHttpRequest builds a POST to the download host with a small JSON body.
 */
using System.IO;
using System.Net.Http;
using System.Text;
using Net.Tortevik.Client.BackBlaze.Business.Defs;
using Net.Tortevik.Client.Common.Model;

namespace Net.Tortevik.Client.BackBlaze.Business.Interaction
{
    public class B2DownloadFileByIdRequest : B2DownloadFileBaseRequest
    {
        public B2DownloadFileByIdRequest(Stream stream, DataRange range = null) : base(stream, range)
        {
            _requestUrl = "/b2api/v1/b2_download_file_by_id";
        }

        public B2DownloadFileByIdRequest(Stream stream, string fileId, DataRange range = null) : this(stream, range)
        {
            FileId = fileId;
        }

        /// <summary>
        /// Goes through the parameterless base constructor, so unlike the other two constructors it
        /// leaves the base stream and range unset.
        /// </summary>
        public B2DownloadFileByIdRequest(string fileId)
        {
            _requestUrl = "/b2api/v1/b2_download_file_by_id";
            FileId = fileId;
        }

        public string FileId { get; set; }

        protected override HttpRequestMessage GetHttpRequest(BackBlazeClient client)
        {
            var request = new HttpRequestMessage(HttpMethod.Post, client.DownloadUrl + RequestUrl)
            {
                Content = new StringContent($"{{\"fileId\":\"{FileId}\"}}", Encoding.UTF8, "application/json")
            };
            // TryAddWithoutValidation skips header format checks and returns false instead of
            // throwing, and that false is turned into an exception here.
            if (!request.Headers.TryAddWithoutValidation("Authorization", client.AuthorizationToken))
            {
                throw new System.Exception("Can't add Authorization header");
            }
            // Sends Connection: close, so the connection is not kept open for reuse after the
            // response.
            request.Headers.ConnectionClose = true;
            return request;
        }
    }
}
