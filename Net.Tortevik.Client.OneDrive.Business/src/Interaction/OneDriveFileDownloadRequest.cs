/*
 * Downloads a file's content in two requests. The first fetches the file's metadata through the
 * client to learn its size. The second is a GET on the content resource, whose body streams
 * through a response writer into FileDownloadHandler chunk by chunk; each chunk is tagged with its
 * byte offset and followed by a progress event. RequestHandler runs the transfer with its retry
 * and token reset rules, accepting only 200 OK. A final empty chunk at the total offset ends the
 * stream, and the returned response carries the metadata from the first step, not the content.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using NLog;
using RestSharp;
using Net.Tortevik.Client.Common.Meta;
using Net.Tortevik.Client.Common.Business;
using Net.Tortevik.Client.OneDrive.Business.Model;
using Net.Tortevik.Client.OneDrive.Business.Service;
using Net.Tortevik.SqlBak.Destination.Core;

namespace Net.Tortevik.Client.OneDrive.Business.Interaction
{
    public class OneDriveFileDownloadRequest : OneDriveRequestBase<OneDriveFileInfo>
    {
        #region Constants
        //--------------------------------------------------------------------------------------------
        // Constants
        //--------------------------------------------------------------------------------------------

        public const int DefaultTimeout = 1800000; // 30 мин.

        #endregion

        #region Properties
        //--------------------------------------------------------------------------------------------
        // Properties
        //--------------------------------------------------------------------------------------------

        [RestParameter(@"fileId", ParameterType = ParameterType.UrlSegment)]
        public string FileId { get; }

        /// <summary>
        /// Read each time the response writer runs rather than captured when the writer is built,
        /// so it must be set before the body arrives; it receives every data chunk and the closing
        /// empty one.
        /// </summary>
        public FileDownloadHandler FileDownloadHandler { get; set; }

        #endregion

        #region Constructors
        //--------------------------------------------------------------------------------------------
        // Constructors
        //--------------------------------------------------------------------------------------------

        public OneDriveFileDownloadRequest(string fileId, FileDownloadHandler fileDownloadHandler)
            : base()
        {
            FileId = fileId;
            FileDownloadHandler = fileDownloadHandler;
        }

        #endregion

        #region Methods
        //--------------------------------------------------------------------------------------------
        // Methods
        //--------------------------------------------------------------------------------------------

        protected override IRestRequest DoGetRestRequest(OneDriveClient driveClient, IRestClient restClient)
        {
            // The RestParameter attribute on FileId fills the {fileId} segment; bool.ToString
            // gives "True", which is lowered so the query sends download=true.
            var request = RestRequestFactory.CreateRestRequest<OneDriveFileInfo>(
                @"{version}/{fileId}/content", Method.GET, this, false);

            // File is downloaded statically due to the usage of the var "request.ResponseWriter".

            request.AddParameter("download", true.ToString().ToLower(), ParameterType.QueryString);

            return request;
        }

        protected override OneDriveResponse<OneDriveFileInfo> DoExecute(OneDriveClient client)
        {
            // Metadata goes through client.Execute, so it passes through the client's RequestError
            // retry loop; its Size is the length reported in progress events.
            var file = client.Execute(
                    new OneDriveFileGetRequest(FileId)).Data;

            // An absent size becomes 0, so progress events then carry a length of 0.
            var fileSize = file.Size.GetValueOrDefault();

            var restClient = DoGetRestClient(client);
            var request = DoGetRestRequest(client, restClient);
            request.Timeout = DoGetTimeout();
            
            var expectedStatusCodes = ExpectedStatusCodes;

            long bytesTotalCount = 0;

            // RestSharp hands the body stream to this writer instead of buffering it into the
            // response, which is why content never appears in response data.
            request.ResponseWriter = (stream) =>
            {
                bytesTotalCount = 0;
                var buffer = new byte[1024 * 1024]; // 1 MB
                int bytesReadCount;
                while ((bytesReadCount = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    // The offset is the byte total before this chunk. Take(bytesReadCount).ToArray
                    // copies just the bytes read, so a short read has its true length, and reusing
                    // buffer on the next Read cannot alter a chunk already handed over.
                    FileDownloadHandler.WriteChunk(bytesTotalCount, buffer.Take(bytesReadCount).ToArray());

                    // Progress uses the offset before this chunk: for a 2.5 MB file, with every
                    // read filling the 1 MB buffer, the events carry 0, 1 MB and 2 MB against 2.5
                    // MB.
                    RaiseUploadProgress(bytesTotalCount, fileSize);

                    bytesTotalCount += bytesReadCount;
                }
            };

            // Retries and a token refresh repeat the request; the writer then resets bytesTotalCount,
            // so a repeated body is written again from offset 0.
            RequestHandler.Request<OneDriveEntityInfo>(
                restClient, request, CancellationPending, expectedStatusCodes);

            // The response wraps the metadata from the first request; the closing empty chunk
            // after it is written at bytesTotalCount, the number of bytes the last writer run
            // received.
            var response = new OneDriveResponse<OneDriveFileInfo>(file);

            // Finish the write stream:
            FileDownloadHandler.WriteChunk(bytesTotalCount, new byte[] { });

            return response;
        }

        private HttpStatusCode[] _expectedStatusCodes;

        /// <summary>
        /// Built on first read and cached per instance; with only 200 OK accepted, any other final
        /// status ends in an exception from RequestHandler.
        /// </summary>
        protected override HttpStatusCode[] ExpectedStatusCodes =>
            _expectedStatusCodes ?? (HttpStatusCode[])(_expectedStatusCodes = new[] { HttpStatusCode.OK });
        #endregion

        #region Events
        //--------------------------------------------------------------------------------------------
        // Events
        //--------------------------------------------------------------------------------------------
        public event EventHandler<DataTransferringEventArgs> DownloadProgress;

        /// <summary>
        /// Raises DownloadProgress with the given position and length; without subscribers nothing
        /// happens.
        /// </summary>
        private void RaiseUploadProgress(long position, long length)
        {
            DownloadProgress?.Invoke(this, new DataTransferringEventArgs(position, length));
        }

        #endregion

        #region Local helpers
        //--------------------------------------------------------------------------------------------
        // Local helpers
        //--------------------------------------------------------------------------------------------

        private static Logger Log => LogManager.GetCurrentClassLogger();

        #endregion
    }
}
