/*
 * Uploads a local stream into a OneDrive folder and returns the stored file's description. Streams
 * shorter than SizeOfLargeFile go through the base class path as one multipart POST. Longer
 * streams open an upload session and PUT the data in fixed-size fragments with Content-Range
 * headers, raising UploadProgress between fragments. Both paths end in DoExecute, which reads the
 * file again by id when the upload result has no size. The dotted folder id is split to derive the
 * session path and the drive id.
 */
namespace Net.Tortevik.Client.OneDrive.Business.Interaction
{
    using NLog;
    using System;
    using System.IO;
    using System.Linq;
    using System.Net;
    using Common.Business;
    using Common.Meta;
    using Model = Net.Tortevik.Client.OneDrive.Business.Model;
    using RestSharp;
    using RestSharp.Extensions;
    using RestSharp.Authenticators;
    using Service = Net.Tortevik.Client.OneDrive.Business.Service;
    using Strings = SqlBak.Client.Resources.Data.Strings;

    using DataTransferringEventArgs = Common.Business.DataTransferringEventArgs;

    /// <summary>
    /// Загрузка файла.
    /// Документация: https://dev.onedrive.com/items/upload_put.htm.
    /// </summary>
    public class OneDriveFileUploadRequest : OneDriveRequestBase<Model.OneDriveFileInfo>
    {
        #region Constants

        /// <summary>
        /// Fragment buffer size in bytes (2 MiB). Every fragment except possibly the last is
        /// exactly this long.
        /// </summary>
        public const int LengthOfFragmentLargeFile = 2097152;

        /// <summary>
        /// Streams of at least this many bytes (4 MiB) take the fragmented path, while a
        /// 4194303-byte stream still goes as a single POST.
        /// </summary>
        public const int SizeOfLargeFile = 4194304;

        #endregion

        #region Instance initialization

        public OneDriveFileUploadRequest(string folderId, string remoteFileName, Stream localStream)
        {
            FolderId = folderId;
            RemoteFileName = remoteFileName;
            LocalStream = localStream;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Идентификатор родительской папки.
        /// </summary>
        [RestParameter("folderId", ParameterType = ParameterType.UrlSegment)]
        public string FolderId { get; }

        /// <summary>
        /// Перезаписать файл, если он уже есть.
        /// </summary>
        [RestParameter("overwrite", ParameterType = ParameterType.QueryString)]
        public bool? Overwrite { get; set; }

        /// <summary>
        /// Имя файла.
        /// </summary>
        [RestParameter("fileName", ParameterType = ParameterType.UrlSegment)]
        public string RemoteFileName { get; }

        /// <summary>
        /// Поток с данными загружаемого файла.
        /// </summary>
        public Stream LocalStream { get; }

        /// <summary>
        /// Maps the dotted folder id to the path piece used by the upload-session API. Two parts,
        /// such as "x.d1", give "root:"; three parts, such as "x.d1.f9", give "items/f9:"; any
        /// other count throws.
        /// </summary>
        public string FolderIdOneDriveApi
        {
            get
            {
                var arr = FolderId.Split('.');
                switch (arr.Length)
                {
                    case 2:
                        return "root:";
                    case 3:
                        return "items/" + arr[2] + ":";
                    default:
                        throw new InvalidOperationException("Failed to parse the folder ID: " + FolderId);
                }
            }
        }

        /// <summary>
        /// Returns the second dot-separated part of FolderId, for example "d1" for "x.d1.f9". An id
        /// with no dot throws.
        /// </summary>
        public string DriveId
        {
            get
            {
                var arr = FolderId.Split('.');
                if (arr.Length <= 1)
                {
                    throw new InvalidOperationException("Can't extract DriveId from " + FolderId + ".");
                }
                return arr[1];
            }
        }

        #endregion

        #region Public events

        /// <summary>
        /// Событие, отражающее прогресс выгрузки данных.
        /// </summary>
        public event EventHandler<DataTransferringEventArgs> UploadProgress;

        #endregion

        #region Other methods

        /// <summary>
        /// Invoked synchronously on the uploading thread with the bytes sent so far and the total
        /// length.
        /// </summary>
        private void RaiseUploadProgress(long position, long length)
        {
            UploadProgress?.Invoke(this, new DataTransferringEventArgs(position, length));
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Builds the single-request upload used for small streams. The whole stream is read into
        /// memory and attached as a multipart part named "file" with a generic binary content type.
        /// </summary>
        protected override IRestRequest DoGetRestRequest(OneDriveClient driveClient, IRestClient restClient)
        {
            _log.Debug("{0}. DriveClient: \"{1}\"; RestClient: \"{2}\"", nameof(DoGetRestRequest), driveClient, restClient);

            IRestRequest result;

            try
            {
                result = RestRequestFactory.CreateRestRequest<Model.OneDriveFileInfo>(
                   "{version}/{folderId}/files",
                   Method.POST,
                   this) as RestRequest;

                result.AddFile("file", LocalStream.ReadAsBytes(), RemoteFileName, "application/octet-stream");
            }
            catch (Exception ex)
            {
                _log.Error(ex, nameof(DoGetRestRequest));
                throw;
            }

            _log.Debug("{0}. Return: \"{1}\"", nameof(DoGetRestRequest), result);
            return result;
        }

        /// <summary>
        /// The path is chosen by stream length, so LocalStream must support Length.
        /// </summary>
        protected override OneDriveResponse<Model.OneDriveFileInfo> DoExecute(OneDriveClient client)
        {
            _log.Debug("{0}. Client: \"{1}\"", nameof(DoExecute), client);

            OneDriveResponse<Model.OneDriveFileInfo> result;

            try
            {
                var localStreamLength = LocalStream.Length;

                _log.Debug("{0}. Running request... LocalStreamLength: \"{1}\"", nameof(DoExecute), localStreamLength);

                result = localStreamLength >= SizeOfLargeFile
                    ? UploadAsFragments(client)
                    : base.DoExecute(client);

                _log.Debug("{0}. File uploaded. Size: \"{1}\"", nameof(DoExecute), result.Data.Size);

                // When the returned description has no size, the file is read again by its id, and
                // that response replaces the upload result.
                if (result.Data.Size == null)
                {
                    result = client.Execute(new OneDriveFileGetRequest(result.Data.Id));
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex, nameof(DoExecute));
                throw;
            }

            _log.Debug("{0}. Return: \"{1}\"", nameof(DoExecute), result);
            return result;
        }

        /// <summary>
        /// Выгрузка частями.
        /// </summary>
        /// <param name="clientLiveApi">Клиент, из которого берется аутентификатор для сессии загрузки.</param>
        /// <returns>Информация о загруженном файле.</returns>
        private OneDriveResponse<Model.OneDriveFileInfo> UploadAsFragments(OneDriveClient clientLiveApi)
        {
            _log.Debug("{0}. FragmentSize: \"{1}\"", nameof(UploadAsFragments), LengthOfFragmentLargeFile);

            OneDriveResponse<Model.OneDriveFileInfo> result;

            try
            {
                // The session is opened with the client's authenticator. The URL it returns
                // becomes the base of a separate RestClient, so each fragment PUT goes straight to
                // that URL with no extra resource path.
                var urlUploadSession = GetUploadSession(clientLiveApi.Authenticator.RestAuthenticator);

                _log.Debug("{0}. UrlUploadSession: \"{1}\"", nameof(UploadAsFragments), urlUploadSession);

                var fileInfo = default(Model.OneDriveFileInfo);
                // One buffer is reused for every read, and UploadFragment copies out only the part
                // that was filled.
                var fragment = new byte[LengthOfFragmentLargeFile];
                var localStream = LocalStream;
                var localStreamLength = localStream.Length;

                int lengthToSend;
                long sendedTotal = 0;

                var restClient = OneDriveClient.CreateRestClient(urlUploadSession, clientLiveApi.Authenticator.RestAuthenticator);

                // Reads until the stream is exhausted. For a 5000000-byte stream the ranges sent
                // are 0-2097151, 2097152-4194303 and 4194304-4999999, the last fragment being
                // 805696 bytes.
                while ((lengthToSend = localStream.Read(fragment, 0, fragment.Length)) > 0)
                {
                    var lastResponseStatusCode = default(HttpStatusCode);
                    fileInfo = UploadFragment(restClient, fragment, sendedTotal, lengthToSend, localStreamLength, out lastResponseStatusCode);

                    // An OK status ends the loop at once, without a progress event for that
                    // fragment. Other accepted statuses raise progress and move the offset
                    // forward.
                    if (lastResponseStatusCode == HttpStatusCode.OK)
                    {
                        break;
                    }

                    RaiseUploadProgress(sendedTotal + lengthToSend, localStreamLength);

                    sendedTotal += lengthToSend;
                }

                // fileInfo holds the body of the last fragment response, or its default value when
                // the stream yields no bytes.
                result = new OneDriveResponse<Model.OneDriveFileInfo>(fileInfo);
            }
            catch (Exception ex)
            {
                _log.Error(ex, nameof(UploadAsFragments));
                throw;
            }

            _log.Debug("{0}. Return: \"{1}\"", nameof(UploadAsFragments), result);
            return result;
        }

        /// <summary>
        /// Opens an upload session for RemoteFileName in the target folder and returns the upload
        /// URL from the response. For a root folder and the name "a.dat", the resource becomes
        /// "v1.0/drive/root:/a.dat:/upload.createSession".
        /// </summary>
        private string GetUploadSession(IAuthenticator authenticator)
        {
            _log.Debug(nameof(GetUploadSession));

            string result;

            try
            {
                var client = OneDriveClient.CreateRestClient("https://api.onedrive.com/", authenticator);
                // The base address given to CreateRestClient is replaced at once by the configured
                // API location, which is where the session request is sent.
                client.BaseUrl = new Uri(Defs.ServiceDefs.Drive.OneDriveApiLocation);
                var request = new RestRequest
                {
                    Resource = "{OneDriveApiVersion}/drive/{FolderIdOneDriveApi}/{RemoteFileName}:/upload.createSession",
                    Method = Method.POST
                }
                .AddHeader("Content-Type", "application/json")
                .AddParameter("OneDriveApiVersion", "v1.0", ParameterType.UrlSegment)
                .AddParameter("FolderIdOneDriveApi", FolderIdOneDriveApi, ParameterType.UrlSegment)
                .AddParameter("RemoteFileName", RemoteFileName, ParameterType.UrlSegment);

                // Only HTTP 200 is accepted here, and CancellationPending is passed through to the
                // handler.
                var response = Service.RequestHandler.Request<Model.OneDriveUploadSessionInfo>(client, request, CancellationPending, new[] { HttpStatusCode.OK });

                result = response.Data.UploadUrl;
            }
            catch (Exception ex)
            {
                _log.Error(ex, nameof(GetUploadSession));
                throw;
            }

            _log.Debug("{0}. Return: \"{1}\"", nameof(GetUploadSession), result);
            return result;
        }

        /// <summary>
        /// Sends one fragment as a raw PUT body to the session URL held by client and reports the
        /// HTTP status through statusCode. sendedByte is the offset of data[0] within the whole
        /// stream.
        /// </summary>
        private Model.OneDriveFileInfo UploadFragment(IRestClient client, byte[] data, long sendedByte, int lengthToSend, long totalLength, out HttpStatusCode statusCode)
        {
            // Trims the reused buffer to the bytes actually read, so leftover bytes from an
            // earlier, longer read are not sent.
            var bytes = data.Take(lengthToSend).ToArray();

            // Content-Range positions are inclusive, hence the minus one. Offset 2097152 with
            // 2097152 bytes of 5000000 gives "bytes 2097152-4194303/5000000".
            var contentRangeHeader = string.Format("bytes {0}-{1}/{2}", sendedByte, sendedByte + lengthToSend - 1, totalLength);
            // Timeouts are set here because these requests bypass the base DoExecute, which
            // normally applies them.
            var request = new RestRequest
            { 
                Method = Method.PUT,
                Timeout = DoGetTimeout(),
                ReadWriteTimeout = DoGetReadWriteTimeout()
            }
            .AddHeader("Content-Length", lengthToSend.ToString())
            .AddHeader("Content-Range", contentRangeHeader)
            .AddParameter(string.Empty, bytes, ParameterType.RequestBody);

            _log.Debug("{0}. Uploading the file fragment... ContentRange: \"{1}\"; Timeout: \"{2}\"; ReadWriteTimeout: \"{3}\"", nameof(UploadFragment), contentRangeHeader, request.Timeout, request.ReadWriteTimeout);

            Model.OneDriveFileInfo result;

            try
            {
                // Created, Accepted and OK are all accepted, and the caller treats OK as the end
                // of the upload.
                var response = Service.RequestHandler.Request<Model.OneDriveFileInfo>(client, request, CancellationPending, new[] { HttpStatusCode.Created, HttpStatusCode.Accepted, HttpStatusCode.OK });

                _log.Debug("{0}. Response: \"{1}\"", nameof(UploadFragment), response.Content);

                statusCode = response.StatusCode;

                result = response.Data;
            }
            catch (Exception ex)
            {
                _log.Error(ex, nameof(UploadFragment));
                throw;
            }

            _log.Debug("{0}. Return: \"{1}\"", nameof(UploadFragment), result);
            return result;
        }

        protected override HttpStatusCode[] ExpectedStatusCodes
        {
            // Created is the only status accepted for the single-request upload.
            get { return _expectedStatusCodes ?? (_expectedStatusCodes = new[] { HttpStatusCode.Created }); }
        }

        #endregion

        #region Instance data

        private HttpStatusCode[] _expectedStatusCodes;

        #endregion

        #region .logging

        /// <summary>
        /// Looks up the logger on every access instead of keeping it in a field.
        /// </summary>
        static Logger _log
        {
            get { return LogManager.GetCurrentClassLogger(); }
        }

        #endregion
    }
}
