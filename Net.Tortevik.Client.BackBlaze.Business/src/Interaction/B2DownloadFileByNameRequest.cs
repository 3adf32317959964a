/*
 * Downloads a file by bucket name and file name with a GET to the download host. The base class
 * handles the range, copying the body and checking the checksum.
 */
using System.IO;
using System.Net.Http;
using Net.Tortevik.Client.BackBlaze.Business.Defs;
using Net.Tortevik.Client.Common.Model;
using RestSharp;

namespace Net.Tortevik.Client.BackBlaze.Business.Interaction
{
    public class B2DownloadFileByNameRequest : B2DownloadFileBaseRequest
    {
        public B2DownloadFileByNameRequest(Stream stream, DataRange range = null) : base(stream, range)
        {
            // Replaces the POST method chosen by the base constructor.
            _requestMethod = Method.GET;
        }

        public B2DownloadFileByNameRequest(Stream stream, string bucketName, string fileName, DataRange range = null) : this(stream, range)
        {
            BucketName = bucketName;
            FileName = fileName;
        }

        public B2DownloadFileByNameRequest(string bucketName, string fileName, DataRange range = null)
        {
            _requestMethod = Method.GET;
            BucketName = bucketName;
            FileName = fileName;
            // This constructor skips the stream-taking base constructor, so it clones the range
            // itself.
            Range = range?.Clone();
        }

        public string BucketName { get; set; }

        public string FileName { get; set; }

        protected override HttpRequestMessage GetHttpRequest(BackBlazeClient client)
        {
            // The path pieces are joined unchanged: bucket "b" and file "dir/a.txt" give
            // DownloadUrl + "/file/b/dir/a.txt".
            var request = new HttpRequestMessage(HttpMethod.Get, client.DownloadUrl + "/file/" + BucketName + "/" + FileName);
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
