/*
 * Downloads a drive item's content by id, streaming the body to a FileDownloadHandler in chunks,
 * and returns the item's metadata rather than its bytes. DoExecute first fetches the metadata
 * through the client with DriveFileGetRequest. It then builds a GET on the item's content path and
 * installs a response writer that copies the stream at rising offsets. Finally it sends the
 * request through RequestHandler, which may run it several times.
 */
namespace Net.Tortevik.Client.OneDrive4Business.Business.Interaction
{
    using RestSharp;
    using System;
    using System.IO;
    using System.Linq;
    using System.Net;
    using Net.Tortevik.Client.Common.Business;
    using Net.Tortevik.Client.Common.Meta;
    using Net.Tortevik.Client.OneDrive4Business.Business.Model;
    using Net.Tortevik.Client.OneDrive4Business.Business.Service;
    using Net.Tortevik.SqlBak.Destination.Core;

    public class DriveFileDownloadRequest : OneDrive4BusinessRequestBase<DriveFileInfo>
    {
        /// <summary>
        /// Receives each chunk together with its byte offset, so this request never holds the whole
        /// file.
        /// </summary>
        private readonly FileDownloadHandler _fileDownloadHandler;

        public DriveFileDownloadRequest(string fileId, FileDownloadHandler fileDownloadHandler)
        {
            _fileDownloadHandler = fileDownloadHandler;
            FileId = fileId;
        }

        /// <summary>
        /// Fills the {itemId} segment of the content path built in DoGetRestRequest.
        /// </summary>
        [RestParameter("itemId", ParameterType = ParameterType.UrlSegment)]
        public string FileId { get; private set; }

        public event EventHandler<DataTransferringEventArgs> UploadProgress;

        private void RaiseUploadProgress(long position, long length)
        {
            var handler = UploadProgress;
            if (handler != null)
            {
                handler(this, new DataTransferringEventArgs(position, length));
            }
        }

        public Stream ResponseWriter { get; private set; }

        protected override IRestRequest DoGetRestRequest(OneDrive4BusinessClient driveClient, IRestClient restClient)
        {
            var restRequest = RestRequestFactory.CreateRestRequest<DriveFileInfo>("{version}/drive/items/{itemId}/content", Method.GET, this);
            return restRequest;
        }

        protected override OneDrive4BusinessResponse<DriveFileInfo> DoExecute(OneDrive4BusinessClient client)
        {
            // Runs as a separate request through the client's own error loop; if it throws, no
            // download is attempted.
            var fileInfo = client.Execute(new DriveFileGetRequest(FileId)).Data;

            var restClient = DoGetRestClient(client);
            var restRequest = DoGetRestRequest(client, restClient);
            // Uses DoGetTimeout: the request's Timeout when set, otherwise DefaultTimeout.
            restRequest.Timeout = DoGetTimeout();
            var expectedStatusCodes = ExpectedStatusCodes;
            // Offset of the next chunk. The writer resets it, so a repeat of the request by
            // RequestHandler writes the body again from offset 0.
            long bytesTotalCount = 0;
            restRequest.ResponseWriter = (stream) =>
            {
                bytesTotalCount = 0;
                // One 1 MiB buffer is reused for every read, and Take(bytesRead).ToArray() copies
                // only the filled part. For a 2.5 MiB body the handler gets 1 MiB at 0, 1 MiB at
                // 1048576, then 0.5 MiB at 2097152.
                var buffer = new byte[1024 * 1024];
                int bytesRead;
                while ((bytesRead = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    _fileDownloadHandler.WriteChunk(bytesTotalCount, buffer.Take(bytesRead).ToArray());
                    bytesTotalCount += bytesRead;
                }
            };

            // The reply is typed as DriveEntityInfo but not kept; this call matters only for its
            // side effects and for throwing when the final status is not OK.
            RequestHandler.Request<DriveEntityInfo>(restClient, restRequest, CancellationPending, expectedStatusCodes);
            return new OneDrive4BusinessResponse<DriveFileInfo>(fileInfo);
        }

        protected override HttpStatusCode[] ExpectedStatusCodes
        {
            get
            {
                // Built on first read and then cached for this instance.
                return _expectedStatusCodes ?? (_expectedStatusCodes = new[]
                {
                    HttpStatusCode.OK
                });
            }
        }
        private HttpStatusCode[] _expectedStatusCodes;

        /// <summary>
        /// 30 × 60000 ms = 1,800,000 ms, which is thirty minutes.
        /// </summary>
        public const int DefaultTimeout = 30 * 60000;

        protected override int DoGetTimeout()
        {
            return Timeout ?? DefaultTimeout;
        }
    }
}
