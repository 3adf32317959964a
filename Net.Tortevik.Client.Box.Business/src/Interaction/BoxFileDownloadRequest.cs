using System;
using System.Linq;
using System.Net;
using Net.Tortevik.Client.Box.Business.Model;
using Net.Tortevik.Client.Box.Business.Service;
using Net.Tortevik.Client.Common.Business;
using Net.Tortevik.Client.Common.Meta;
using Net.Tortevik.SqlBak.Destination.Core;
using RestSharp;

namespace Net.Tortevik.Client.Box.Business.Interaction
{
    /// <summary>
    /// Provides details of an information for making a request to download a file on Box.
    /// </summary>
    public class BoxFileDownloadRequest : BoxRequestBase<BoxFileInfo>
    {
        /// <summary>
        /// A timeout for file downloading request. 
        /// </summary>
        public const int DefaultTimeout = 1800000; // 30 minutes

        /// <summary>
        /// Cached on first read so the same array is returned each time.
        /// </summary>
        private HttpStatusCode[] _expectedStatusCodes;

        /// <summary>
        /// Initializes a new instance of the <see cref="BoxFileDownloadRequest"/> class. 
        /// </summary>
        /// <param name="fileId">An ID of a file to download.</param>
        /// <param name="fileDownloadHandler">The downloader.</param>
        public BoxFileDownloadRequest(string fileId, FileDownloadHandler fileDownloadHandler)
        {
            FileId = fileId;
            FileDownloadHandler = fileDownloadHandler;
        }

        /// <summary>
        /// Gets the ID of a file to download.
        /// </summary>
        [RestParameter("fileId", ParameterType = ParameterType.UrlSegment)]
        public string FileId { get; }


        public FileDownloadHandler FileDownloadHandler { get; }

        protected override IRestRequest DoGetRestRequest(BoxClient boxClient, IRestClient restClient) => RestRequestFactory.CreateRestRequest<BoxFileInfo>("{version}/files/{fileId}/content", Method.GET, this, false);

        /// <summary>
        /// Executes the request.
        /// </summary>
        /// <param name="boxClient">An instance of <see cref="BoxClient"/>.</param>
        /// <returns>A <see cref="BoxResponse{BoxFileInfo}"/>.</returns>
        public override BoxResponse<BoxFileInfo> DoExecute(BoxClient boxClient)
        {
            // Fetches the metadata first to get the total size for progress reports. A 404 is an
            // accepted code for that request, so Data may lack a real size.
            var boxFile = boxClient.Execute(new BoxFileGetRequest(FileId)).Data;
            var fileSize = boxFile.Size;

            var client = DoGetRestClient(boxClient);
            var request = DoGetRestRequest(boxClient, client);
            request.Timeout = DoGetTimeout();

            
            var expectedStatusCodes = ExpectedStatusCodes;
            long bytesTotalCount = 0;
            // Streams the body straight to the handler instead of buffering the whole file in
            // memory.
            request.ResponseWriter = stream =>
            {
                bytesTotalCount = 0;
                var buffer = new byte[1024 * 1024]; // 1MB
                int bytesRead;
                while ((bytesRead = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    // The offset passed is where the chunk starts; it is advanced only after the
                    // write and the progress report.
                    FileDownloadHandler.WriteChunk(bytesTotalCount, buffer.Take(bytesRead).ToArray());

                    // Reports the position before this chunk, so the last report is one chunk
                    // short of the full size.
                    RaiseUploadProgress(bytesTotalCount, fileSize);

                    bytesTotalCount += bytesRead;
                }
            };
            RequestHandler.Request<BoxFileInfo>(client, request, expectedStatusCodes);
            
            var boxResponse = new BoxResponse<BoxFileInfo>(boxFile);

            // An empty chunk at the final offset marks the end of the download for the handler. It
            // is sent only if the request did not throw.
            FileDownloadHandler.WriteChunk(bytesTotalCount, new byte[0]);

            return boxResponse;
        }

        /// <summary>
        /// 302 is accepted because the content endpoint can answer with a redirect.
        /// </summary>
        protected override HttpStatusCode[] ExpectedStatusCodes =>
            _expectedStatusCodes ?? (_expectedStatusCodes = new[] { HttpStatusCode.OK, HttpStatusCode.Found });

        /// <summary>
        /// A per-request Timeout overrides the 30-minute default, in milliseconds.
        /// </summary>
        private int DoGetTimeout() => Timeout ?? DefaultTimeout;

        /// <summary>
        ///     Occurs on current progress of a file download.
        /// </summary>
        public event EventHandler<DataTransferringEventArgs> DownloadProgress;

        /// <summary>
        /// Raises the <see cref="DownloadProgress"/> event.
        /// </summary>
        /// <param name="position">Position.</param>
        /// <param name="length">Length.</param>
        private void RaiseUploadProgress(long position, long length)
        {
            DownloadProgress?.Invoke(this, new DataTransferringEventArgs(position, length));
        }
    }
}
