/*
 * Uploads a local stream into a drive folder under a given name and returns the new item's
 * metadata. Streams under 16 MiB go through the base single-request path as one PUT whose body is
 * the whole stream read into memory; larger ones open an upload session and send the stream in 5
 * MiB Content-Range pieces to the session URL. Either way the resulting item id is then read back
 * with DriveFileGetRequest, so both paths return the same response shape. Progress is reported
 * only on the fragmented path, after each piece.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using Net.Tortevik.Client.Common.Auth;
using Net.Tortevik.Client.Common.Business;
using Net.Tortevik.Client.Common.Meta;
using Net.Tortevik.Client.OneDrive4Business.Business.Model;
using Net.Tortevik.Client.OneDrive4Business.Business.Service;
using Net.Tortevik.SqlBak.Client.Resources.Data;
using NLog;
using RestSharp;
using RestSharp.Authenticators;
using RestSharp.Extensions;

namespace Net.Tortevik.Client.OneDrive4Business.Business.Interaction
{
    public class DriveFileUploadRequest : OneDrive4BusinessRequestBase<DriveFileInfo>
    {
        public DriveFileUploadRequest(string folderId, string remoteFileName, Stream localStream)
        {
            FolderId = folderId;
            RemoteFileName = remoteFileName;
            LocalStream = localStream;
            BufferLength = DefaultBufferLength;
        }

        [RestParameter("folderId", ParameterType = ParameterType.UrlSegment)]
        public string FolderId { get; }

        [RestParameter("overwrite", ParameterType = ParameterType.QueryString)]
        public bool? Overwrite { get; set; }

        [RestParameter("filename", ParameterType = ParameterType.UrlSegment)]
        public string RemoteFileName { get; }

        public Stream LocalStream { get; }

        public int BufferLength { get; set; }

        /// <summary>
        /// Raised after each fragment with the bytes sent so far and the stream length; the
        /// single-request path never raises it.
        /// </summary>
        public event EventHandler<DataTransferringEventArgs> UploadProgress;

        private void RaiseUploadProgress(long position, long length)
        {
            UploadProgress?.Invoke(this, new DataTransferringEventArgs(position, length));
        }

        /// <summary>
        /// Used only for streams below SizeOfLargeFile, because ReadAsBytes loads the entire
        /// remaining stream into one byte array that becomes the PUT body.
        /// </summary>
        protected override IRestRequest DoGetRestRequest(OneDrive4BusinessClient driveClient, IRestClient restClient)
        {
            var result =
                RestRequestFactory.CreateRestRequest<DriveFileInfo>(
                    "{version}/drive/items/{folderId}/children/{filename}/content",
                    Method.PUT,
                    this) as RestRequest;
            // An empty parameter name with RequestBody makes the bytes the raw request body.
            result.AddParameter(
                string.Empty,
                LocalStream.ReadAsBytes(),
                ParameterType.RequestBody);
            return result;
        }

        protected override OneDrive4BusinessResponse<DriveFileInfo> DoExecute(OneDrive4BusinessClient client)
        {
            Log.Debug($"{nameof(DoExecute)}");

            try
            {
                // Stream.Length needs a seekable stream; a non-seekable one throws here, and the
                // error is logged and rethrown.
                var requestSize = LocalStream.Length;
                Log.Debug(
                    $@"{nameof(DoExecute)}. Uploading the file... LocalStreamLength: ""{requestSize}""; SizeOfLargeFile: ""{SizeOfLargeFile}"".");

                // Example: a 10 MiB stream (10485760 bytes) is below 16777216 and goes in one PUT;
                // a 20 MiB stream (20971520 bytes) goes through the session in four 5242880-byte
                // fragments.
                var fileId = requestSize < SizeOfLargeFile
                    ? base.DoExecute(client).Data.Id
                    : UploadAsFragments(client);
                // Only the id is taken from the upload replies; the item is fetched again so the
                // caller gets the metadata from a plain GET.
                var result =
                    client.Execute(new DriveFileGetRequest(fileId));

                Log.Debug(
                    $@"{nameof(DoExecute)}. Return: ""{result}"".");
                return result;
            }
            catch (Exception exception)
            {
                Log.Error(exception, nameof(DoExecute));
                throw;
            }
        }

        /// <summary>
        /// Creates an upload session, then reads the stream in LenFragmentLargeFile chunks and PUTs
        /// each one to the session URL with its byte range, returning the id from the reply that
        /// carries one.
        /// </summary>
        private string UploadAsFragments(OneDrive4BusinessClient client)
        {
            Log.Debug($@"{nameof(UploadAsFragments)}. FragmentSize: ""{LenFragmentLargeFile}"".");
            // Stays empty until a fragment reply carries an id; later Accepted replies return an
            // empty string and do not overwrite it.
            var result = string.Empty;

            try
            {
                var uploadSessionUrl = GetUploadSession(client);
                Log.Debug($@"{nameof(UploadAsFragments)}. UrlUploadSession: ""{uploadSessionUrl}"".");

                // A separate client targets the session URL itself, bypassing the main client and
                // its authenticator, so each fragment sets its own Authorization header.
                var restClient =
                    new RestClient(uploadSessionUrl)
                    {
                        UserAgent = OneDrive4BusinessClient.GetUserAgent()
                    };

                var buffer = new byte[LenFragmentLargeFile];
                var stream = LocalStream;
                var totalLength = stream.Length;
                int bytesRead;
                long totalUploaded = 0;

                // Read may return fewer bytes than the buffer holds; only bytesRead bytes are
                // sent, and the loop ends when Read returns 0.
                while ((bytesRead = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    Log.Trace($@"{nameof(UploadAsFragments)}. Uploading the file fragment... ReadBytes: ""{bytesRead}"".");

                    // totalUploaded is this fragment's start offset, so it is advanced only after
                    // the fragment is sent.
                    var id = UploadFragment(client, restClient, buffer, totalUploaded, bytesRead, totalLength);
                    totalUploaded += bytesRead;

                    Log.Trace($@"{nameof(UploadAsFragments)}. The file fragment uploaded. FileId: ""{id}"". TotalUploaded: ""{totalUploaded}""");

                    if (!string.IsNullOrEmpty(id))
                    {
                        result = id;
                    }

                    RaiseUploadProgress(totalUploaded, totalLength);
                }

                // If every fragment reply was Accepted, no id is known and the upload is reported
                // as failed.
                if (string.IsNullOrEmpty(result))
                {
                    throw new InvalidOperationException("The file was uploaded, but file id not found.");
                }
            }
            catch (Exception exception)
            {
                Log.Error(exception, nameof(UploadAsFragments));
                throw;
            }

            Log.Debug($@"{nameof(UploadAsFragments)}. Return: ""{result}"".");
            return result;
        }

        /// <summary>
        /// POSTs to the createSession resource under the endpoint's _api path, filling the URL
        /// segments by hand instead of through RestRequestFactory, and returns the session's
        /// UploadUrl. The token is obtained by calling the callback with false, as TokenInfo does.
        /// </summary>
        private string GetUploadSession(OneDrive4BusinessClient client)
        {
            var restClient =
                new RestClient($@"{client.EndPoint}/_api/")
                {
                    UserAgent = OneDrive4BusinessClient.GetUserAgent()
                };

            var uploadFragmentRequest =
                new RestRequest
                {
                    Resource =
                        "{OneDriveApiVersion}/drive/items/{FolderIdOneDriveApi}:/{RemoteFileName}:/upload.createSession",
                    Method = Method.POST
                }
                    .AddHeader("Authorization", $@"Bearer {client.Authenticator.GetTokenInfo(false).AccessToken}")
                    .AddHeader("Content-Type", "application/json")
                    .AddParameter("OneDriveApiVersion", "v2.0", ParameterType.UrlSegment)
                    .AddParameter("FolderIdOneDriveApi", FolderId, ParameterType.UrlSegment)
                    .AddParameter("RemoteFileName", RemoteFileName, ParameterType.UrlSegment);

            // Only OK is an expected status for session creation; the cancellation callback is
            // passed through.
            var response =
                RequestHandler.Request<DriveUploadSessionInfo>(
                    restClient,
                    uploadFragmentRequest,
                    CancellationPending,
                    HttpStatusCode.OK);

            return response.Data.UploadUrl;
        }

        /// <summary>
        /// Sends one fragment. Example: sendedByte 5242880, lengthToSend 5242880 and totalLength
        /// 12000000 give "bytes 5242880-10485759/12000000"; the last piece is then "bytes
        /// 10485760-11999999/12000000" with length 1514240.
        /// </summary>
        private string UploadFragment(OneDrive4BusinessClient client, RestClient restClient,
                                      byte[] data,
                                      long sendedByte,
                                      int lengthToSend,
                                      long totalLength)
        {
            // The buffer is reused across reads, so only the first lengthToSend bytes are copied
            // out; otherwise bytes left over from an earlier, longer read would go out with the
            // last piece.
            var buf = data.Take(lengthToSend).ToArray();
            var contentRange = $"bytes {sendedByte}-{sendedByte + lengthToSend - 1}/{totalLength}";
            var uploadFragmentRequest =
                new RestRequest()
                {
                    Method = Method.PUT
                }
                    .AddHeader("Authorization", $@"Bearer {client.Authenticator.GetTokenInfo(false).AccessToken}")
                    .AddHeader("Content-Length", lengthToSend.ToString())
                    .AddHeader("Content-Range", contentRange)
                    .AddParameter(string.Empty, buf, ParameterType.RequestBody);

            Log.Debug($@"{nameof(UploadFragment)}. Uploading the file fragment... ContentRange: ""{contentRange}""");

            var response =
                RequestHandler.Request<DriveLargeFileInfo>(
                    restClient,
                    uploadFragmentRequest,
                    CancellationPending,
                    HttpStatusCode.Accepted,
                    HttpStatusCode.Created,
                    HttpStatusCode.OK);

            // Accepted replies yield an empty string; Created or OK yield the item id from the
            // parsed reply.
            return response.StatusCode == HttpStatusCode.Accepted
                       ? string.Empty
                       : response.Data.Id;
        }

        /// <summary>
        /// Applies only to the single-request PUT; the session and fragment calls pass their own
        /// status lists.
        /// </summary>
        protected override HttpStatusCode[] ExpectedStatusCodes =>
            _expectedStatusCodes
            ?? (_expectedStatusCodes =
                new[]
                {
                    HttpStatusCode.Created,
                    HttpStatusCode.OK
                });

        /// <summary>
        /// A caller-set Timeout wins; otherwise this class's 30-minute DefaultTimeout (1800000 ms)
        /// applies instead of the base's 3 minutes. Only the single-request PUT gets it; session
        /// and fragment requests set no timeout.
        /// </summary>
        protected override int DoGetTimeout()
        {
            return Timeout ?? DefaultTimeout;
        }

        private static Logger Log => LogManager.GetCurrentClassLogger();

        public const int DefaultBufferLength = 64 * 1024;
        public const int DefaultTimeout = 30 * 60 * 1000;

        /// <summary>
        /// 5 MiB is 5242880 bytes; streams of at least 16 MiB (16777216 bytes) take the fragmented
        /// path.
        /// </summary>
        public const int LenFragmentLargeFile = 5 * 1024 * 1024;
        public const int SizeOfLargeFile = 16 * 1024 * 1024;
        private HttpStatusCode[] _expectedStatusCodes;
    }
}
