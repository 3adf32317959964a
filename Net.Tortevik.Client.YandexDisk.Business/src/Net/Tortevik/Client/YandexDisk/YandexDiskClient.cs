/*
 * Wraps a cloud-disk REST API behind blocking and task-returning calls for reading resource info,
 * listing folders, creating folder chains, deleting, uploading and downloading files. Each public
 * synchronous method blocks on its async twin. Each async twin runs a private Do* method on the
 * thread pool, and that method builds request objects and blocks on ExecuteAsync, which hands the
 * request back to run itself against this client. Paths go through NormalizePath before they are
 * sent and are normalized again when they come back. Transfers stream through range reader and
 * writer wrappers whose callbacks feed an MD5 hash and a shared progress counter, and the finished
 * transfer is checked against the remote MD5 and size.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using NLog;
using RestSharp;
using RestSharp.Authenticators;
using Net.Tortevik.Client.Common.Auth;
using Net.Tortevik.Client.Common.Model;
using Net.Tortevik.Client.YandexDisk.Business.Auth;
using Net.Tortevik.Client.YandexDisk.Business.Defs;
using Net.Tortevik.Client.YandexDisk.Business.Interaction;
using Net.Tortevik.Client.YandexDisk.Business.Model;
using Net.Tortevik.SqlBak.Tools.Security;

namespace Net.Tortevik.Client.YandexDisk
{
    public class YandexDiskClient
    {
        /// <summary>
        /// Protected so a derived client can supply any authenticator; the public constructors both
        /// build a YDOAuthHeaderAuthenticator.
        /// </summary>
        protected YandexDiskClient(IAuthenticator authenticator)
        {
            Authenticator = authenticator;
        }

        /// <summary>
        /// The delegate form lets the authenticator obtain token info on demand, passing it a bool
        /// flag, rather than holding a fixed token.
        /// </summary>
        public YandexDiskClient(Func<bool, ITokenShortInfo> getTokenInfo)
            : this(new YDOAuthHeaderAuthenticator(getTokenInfo))
        {}

        public YandexDiskClient(string accessToken, string tokenType)
            : this(new YDOAuthHeaderAuthenticator(accessToken, tokenType))
        {}

        public string BaseUrl => "https://cloud-api.yandex.net/v1/".TrimEnd('/');

        /// <summary>
        /// Exposed so request objects executed against this client can authenticate their calls
        /// with it.
        /// </summary>
        public IAuthenticator Authenticator { get; }

        /// <summary>
        /// Typed convenience overload that passes the response's deserialized Data as the error
        /// payload to the untyped check below.
        /// </summary>
        public static void CheckResponseResult<TResponseData>(IRestResponse<TResponseData> response)
            where TResponseData : IYDErrorData
        {
            var log = Log;

            log.Debug("{0}. Begin. DataType: \"{1}\".", nameof(CheckResponseResult), typeof(TResponseData).Name);

            CheckResponseResult(response, response.Data);

            log.Debug("{0}. Return.", nameof(CheckResponseResult));
        }

        /// <summary>
        /// Throws on failure and returns normally on success. A transport or deserialization error
        /// (ErrorException) is checked first and rethrown as is. Only after that does a non-success
        /// HTTP status become a YDException carrying the status code and the parsed error data,
        /// which may be null.
        /// </summary>
        public static void CheckResponseResult(IRestResponse response, IYDErrorData data)
        {
            var log = Log;

            log.Debug("{0}. Begin.", nameof(CheckResponseResult));

            if (response.ErrorException != null)
            {
                log.Debug("{0}. ErrorException is not null. Response.ContentType: \"{1}\"; Response.ContentEncoding: \"{2}\"; Response.ContentLength: \"{3}\".",
                    nameof(CheckResponseResult),
                    response.ContentType, response.ContentEncoding, response.ContentLength);

                // An HTML content type on a failed response usually means the body is not the
                // expected JSON, so the raw body is logged for diagnosis; a failure while logging
                // is swallowed so the original exception still propagates.
                if (!string.IsNullOrWhiteSpace(response.ContentType) && Regex.IsMatch(response.ContentType, "html", RegexOptions.IgnoreCase))
                {
                    try
                    {
                        log.Debug("{0}. Response.Content: \n\"{1}\".", nameof(CheckResponseResult), response.Content);
                    }
                    catch (Exception e)
                    {
                        log.Error(e, "{0}. Failed to get response content.", nameof(CheckResponseResult));
                    }
                }

                throw response.ErrorException;
            }

            if (!response.IsSuccessful)
            {
                log.Debug("{0}. Raising exception by StatusCode: {1}.", nameof(CheckResponseResult), response.StatusCode);

                throw new YDException(response.StatusCode, data);
            }

            log.Debug("{0}. Return.", nameof(CheckResponseResult));
        }

        /// <summary>
        /// Converts backslashes to slashes, strips any leading whitespace and any run of "disk:",
        /// "/" or "\" prefixes, trims the remainder and prefixes a single "/". Example: "disk:/a\b
        /// " becomes "disk:/a/b " and then "/a/b". Null or empty input yields "/".
        /// </summary>
        internal static string NormalizePath(string path)
        {
            var s = (path ?? string.Empty).Replace('\\', '/');

            s = "/" + Regex.Replace(s, @"^\s*(disk:|\/|\\)+", string.Empty, RegexOptions.IgnoreCase).Trim();

            return s;
        }

        /// <summary>
        /// The request object performs the HTTP call itself, using this client for its settings;
        /// these three methods only forward to it.
        /// </summary>
        public YDResponse<TResponseData> Execute<TResponseData>(IYDRequest<TResponseData> request)
            where TResponseData : IYDErrorData
        {
            return request.Execute(this);
        }

        public Task<YDResponse<TResponseData>> ExecuteAsync<TResponseData>(IYDRequest<TResponseData> request)
            where TResponseData : IYDErrorData
        {
            return request.ExecuteAsync(this);
        }

        public Task<YDResponse<TResponseData>> ExecuteAsync<TResponseData>(IYDRequest<TResponseData> request, CancellationToken cancellationToken)
            where TResponseData : IYDErrorData
        {
            return request.ExecuteAsync(this, cancellationToken);
        }

        /// <summary>
        /// Blocks the caller until the thread-pool task started by the async overload finishes;
        /// exceptions surface unwrapped through GetAwaiter().GetResult().
        /// </summary>
        public YDResourceData GetResourceInfo(string resourcePath)
        {
            return GetResourceInfoAsync(resourcePath).GetAwaiter().GetResult();
        }

        public Task<YDResourceData> GetResourceInfoAsync(string resourcePath)
        {
            return GetResourceInfoAsync(resourcePath, CancellationToken.None);
        }

        public Task<YDResourceData> GetResourceInfoAsync(string resourcePath, CancellationToken cancellationToken)
        {
            return Task.Run(
                () => DoGetResourceInfo(resourcePath, cancellationToken));
        }

        /// <summary>
        /// Fetches a single resource's metadata through the list request with Limit 0, so no
        /// embedded children are pulled and only the top-level response data is used. retriesCount
        /// is handed to the request constructor: 1 by default, 5 after create or upload, 3 before a
        /// stream download.
        /// </summary>
        private YDResourceData DoGetResourceInfo(string resourcePath, CancellationToken cancellationToken, int retriesCount = 1)
        {
            var log = Log;

            log.Debug("{0}. Begin. ResourcePath: \"{1}\".", nameof(DoGetResourceInfo), resourcePath ?? "(null)");

            var request = new YDListResourcesRequest(NormalizePath(resourcePath), retriesCount)
            {
                Limit = 0,
            };

            YDResourceResponseData resource;

            using (var executionTask = this.ExecuteAsync(request, cancellationToken))
            {
                var response = executionTask.GetAwaiter().GetResult();

                resource = response.Data;
                // Returned paths are normalized so callers can compare them with the normalized
                // paths they sent.
                if (resource != null)
                    resource.Path = NormalizePath(resource.Path);
            }

            log.Debug("{0}. Return. Path: \"{1}\".", nameof(DoGetResourceInfo), resource?.Path ?? "(null)");

            return resource;
        }

        public IEnumerable<YDResourceData> ListFolderResources(string resourcePath)
        {
            return ListFolderResourcesAsync(resourcePath).GetAwaiter().GetResult();
        }

        public Task<IEnumerable<YDResourceData>> ListFolderResourcesAsync(string resourcePath)
        {
            return ListFolderResourcesAsync(resourcePath, CancellationToken.None);
        }

        public Task<IEnumerable<YDResourceData>> ListFolderResourcesAsync(string resourcePath, CancellationToken cancellationToken)
        {
            return Task.Run(
                () => DoListFolderResources(resourcePath, cancellationToken, true));
        }

        /// <summary>
        /// Pages through a folder's children 100 at a time and accumulates them in one list.
        /// Example: 250 children are fetched at offsets 0, 100 and 200, and a fourth request at
        /// offset 250 returns nothing and ends the loop.
        /// </summary>
        private IEnumerable<YDResourceData> DoListFolderResources(string resourcePath, CancellationToken cancellationToken, bool normalizePath)
        {
            var log = Log;

            log.Debug("{0}. Begin. ResourcePath: \"{1}\".", nameof(DoListFolderResources), resourcePath ?? "(null)");

            var result = new List<YDResourceData>();

            var request = new YDListResourcesRequest(NormalizePath(resourcePath), 3)
            {
                Limit = 100,
            };

            // The loop ends only when a page comes back with null or zero items; advancing Offset
            // by the actual count keeps it correct even if the server returns fewer than Limit.
            for (; ; )
            {
                using (var executionTask = this.ExecuteAsync(request, cancellationToken))
                {
                    var response = executionTask.GetAwaiter().GetResult();

                    var items = response.Data?.Embedded?.Items;
                    if (items != null && items.Any())
                    {
                        result.AddRange(items);

                        request.Offset += items.Count;
                    }
                    else
                        break;
                }
            }

            // Only the public path calls this with true; the flag lets another caller keep the
            // server's raw paths.
            if (normalizePath)
            {
                result.ForEach(p =>
                {
                    p.Path = NormalizePath(p.Path);
                });
            }

            log.Debug("{0}. Return \"{1}\" items.", nameof(DoListFolderResources), result.Count);

            return result;
        }

        public YDResourceData CreateFolder(string resourcePath)
        {
            return CreateFolderAsync(resourcePath).GetAwaiter().GetResult();
        }

        public Task<YDResourceData> CreateFolderAsync(string resourcePath)
        {
            return CreateFolderAsync(resourcePath, CancellationToken.None);
        }

        public Task<YDResourceData> CreateFolderAsync(string resourcePath, CancellationToken cancellationToken)
        {
            return Task.Run(
                () => DoCreateFolder(resourcePath, cancellationToken));
        }

        /// <summary>
        /// Creates every missing folder along the path, top-down, and returns the info of the
        /// deepest folder. Example: "/a/b/c" splits into "", "a", "b" and "c", and the loop builds
        /// "/a", "/a/b" and "/a/b/c" in turn.
        /// </summary>
        private YDResourceData DoCreateFolder(string resourcePath, CancellationToken cancellationToken)
        {
            var log = Log;

            log.Debug("{0}. Begin. ResourcePath: \"{1}\".", nameof(DoCreateFolder), resourcePath ?? "(null)");

            var parts = NormalizePath(resourcePath)
                .Split(new[] { '/' });

            var path = string.Empty;
            bool exists = true;
            // Index 0 is skipped because the normalized path always starts with "/", which makes
            // the first split part empty.
            for (int i = 1; i < parts.Length; ++i)
            {
                path = path + "/" + parts[i];

                // Existence is probed only until the first level that is not an existing folder.
                // Once a level is missing, every deeper level must be missing too, so the
                // remaining levels are created without further checks.
                if (exists)
                {
                    var listResources = new YDListResourcesRequest(path, 3)
                    {
                        Limit = 0,
                        Fields = "type"
                    };

                    using (var task = this.ExecuteAsync(listResources, cancellationToken))
                    {
                        var response = task.GetAwaiter().GetResult();

                        // A missing resource, or one that is not a folder, both count as not
                        // existing.
                        exists = response.Data?.IsFolder ?? false;
                    }

                    cancellationToken.ThrowIfCancellationRequested();
                }

                if (!exists)
                {
                    var createRequest = new YDCreateFolderRequest(path);

                    using (var task = this.ExecuteAsync(createRequest, cancellationToken))
                    {
                        task.GetAwaiter().GetResult();
                    }

                    cancellationToken.ThrowIfCancellationRequested();
                }
            }

            // Re-reads the final folder so the caller gets server-side metadata. For input "/" the
            // loop runs once with an empty part, so path is "/".
            var resource = DoGetResourceInfo(path, cancellationToken, 5);

            log.Debug("{0}. Return: \"{1}\".", nameof(DoCreateFolder), resource);

            return resource;
        }

        public void DeleteResource(string resourcePath)
        {
            DeleteResourceAsync(resourcePath).GetAwaiter().GetResult();
        }

        public Task DeleteResourceAsync(string resourcePath)
        {
            return DeleteResourceAsync(resourcePath, CancellationToken.None);
        }

        public Task DeleteResourceAsync(string resourcePath, CancellationToken cancellationToken)
        {
            return Task.Run(
                () => DoDeleteResource(resourcePath, cancellationToken));
        }

        private void DoDeleteResource(string resourcePath, CancellationToken cancellationToken)
        {
            var log = Log;

            log.Debug("{0}. Begin. ResourcePath: \"{1}\".", nameof(DoDeleteResource), resourcePath ?? "(null)");

            // Permanently bypasses the trash, and ForceAsync false sets the request's async mode
            // off.
            var request = new YDDeleteResourceRequest(NormalizePath(resourcePath))
            {
                Permanently = true,
                ForceAsync = false,
            };

            using (var executionTask = this.ExecuteAsync(request, cancellationToken))
            {
                executionTask.GetAwaiter().GetResult();
            }

            log.Debug("{0}. Return.", nameof(DoDeleteResource));
        }

        public YDResourceData UploadFile(FileInfo fileInfo, string fullFileName, Action<long, long> progressCallback = null)
        {
            return UploadFileAsync(fileInfo, fullFileName, progressCallback).GetAwaiter().GetResult();
        }

        public Task<YDResourceData> UploadFileAsync(FileInfo fileInfo, string fullFileName, Action<long, long> progressCallback = null)
        {
            return UploadFileAsync(fileInfo, fullFileName, CancellationToken.None, progressCallback);
        }

        public Task<YDResourceData> UploadFileAsync(FileInfo fileInfo, string fullFileName, CancellationToken cancellationToken, Action<long, long> progressCallback = null)
        {
            return Task.Run(
                () => DoUploadFile(fileInfo, fullFileName, cancellationToken, progressCallback));
        }

        /// <summary>
        /// Uploads in five steps: ensure the parent folder chain exists, get an upload link with
        /// overwrite enabled, stream the local file to that link while hashing every byte read,
        /// then fetch the remote info and compare it with the local MD5 and size. A mismatch throws
        /// after the upload has already replaced the remote file.
        /// </summary>
        private YDResourceData DoUploadFile(FileInfo fileInfo, string fullFileName, CancellationToken cancellationToken, Action<long, long> progressCallback = null)
        {
            var log = Log;

            log.Debug("{0}. Begin. FileInfo: \"{1}\"; FullFileName: \"{2}\".", nameof(DoUploadFile), fileInfo, fullFileName);

            if (fileInfo == null)
                throw new ArgumentNullException(nameof(fileInfo));

            if (string.IsNullOrWhiteSpace(fullFileName))
                throw new ArgumentException(nameof(fullFileName));

            var normalizedFullFileName = NormalizePath(fullFileName);

            YDResourceData resource;

            // The directory comes from the raw name and is then normalized, so a Windows backslash
            // separator returned by Path.GetDirectoryName is turned back into "/".
            var normalizedFileDir = NormalizePath(Path.GetDirectoryName(fullFileName));

            DoCreateFolder(normalizedFileDir, cancellationToken);

            cancellationToken.ThrowIfCancellationRequested();

            // FileShare.Read lets other readers open the file during upload but blocks writers, so
            // the bytes hashed match the length measured just below.
            using (var sourceFileStream = fileInfo.Open(FileMode.Open, FileAccess.Read, FileShare.Read))
            using (var md5 = CustomMD5.Create())
            {
                var totalSize = sourceFileStream.Length;
                var progressData = new TransferringProgressData(totalSize);
                double lastPercent = 0;

                log.Debug("{0}. Requesting upload URL.", nameof(DoUploadFile));

                var request = new YDGetUploadUrlRequest(normalizedFullFileName)
                {
                    Overwrite = true,
                };

                YDLinkResponseData link;

                using (var executionTask = this.ExecuteAsync(request, cancellationToken))
                {
                    link = executionTask.GetAwaiter().GetResult().Data;
                }

                log.Debug("{0}. Upload URL: \"{1}\".", nameof(DoUploadFile), link);

                // The reader callback sees each block as HttpClient pulls it from the file, which
                // is what lets the MD5 and the progress count be built without a second pass over
                // the file.
                using (var streamReader = new StreamRangeReader(sourceFileStream, null,
                        (position, buffer, offset, count) =>
                        {
                            long transferredBytes;
                            long totalBytes;
                            bool shouldReport;

                            // The progress object doubles as the lock, keeping the hash update,
                            // the counter and lastPercent consistent if callbacks overlap.
                            lock (progressData)
                            {
                                md5.TransformBlock(buffer, offset, count, null, 0);

                                progressData.Transferred += count;

                                transferredBytes = progressData.Transferred;
                                totalBytes = progressData.Total;

                                // Reports only when progress advanced by more than one percentage
                                // point or the transfer is complete. Example: total 1000 and 15
                                // bytes sent gives 1.5 against lastPercent 0, so it reports and
                                // lastPercent becomes 1.5; at 20 bytes the gain is 0.5, so it does
                                // not. Math.Max avoids dividing by zero for an empty file.
                                var percentCompleted = 100.0 * transferredBytes / Math.Max(1, totalBytes);
                                shouldReport = (percentCompleted - lastPercent) > 1.0 || transferredBytes == totalBytes;
                                if (shouldReport)
                                    lastPercent = percentCompleted;
                            }

                            // The callback runs on a separate pool task so a slow consumer does
                            // not stall the upload, and any exception from scheduling it is
                            // ignored.
                            if (progressCallback != null && !cancellationToken.IsCancellationRequested && shouldReport)
                            {
                                try
                                {
                                    using (var reportingCancellation = new CancellationTokenSource(TimeSpan.FromSeconds(1)))
                                    {
                                        Task.Run(() => { progressCallback(transferredBytes, totalBytes); }, reportingCancellation.Token);
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }))
                using (var httpClient = new HttpClient())
                using (var httpRequest = new HttpRequestMessage(new HttpMethod(link.Method), link.Href))
                using (var streamContent = new StreamContent(streamReader, (int)Math.Max(1, Math.Min(1048576, totalSize))))
                {
                    httpRequest.Content = streamContent;
                    // The length is set explicitly because the wrapped stream content is sent with
                    // the file's full size; the content buffer above is the file size capped at 1
                    // MiB and at least 1 byte.
                    streamContent.Headers.Add("Content-Length", totalSize.ToString());
                    streamContent.Headers.Add("Content-Type", "application/octet-stream");
                    // The timeout is derived from the payload size, so large files get a
                    // proportionally longer window than HttpClient's default.
                    httpClient.Timeout = ServiceDefs.GetTransferringTimeout(totalSize, 250);

                    log.Debug("{0}. Sending upload request.", nameof(DoUploadFile));

                    using (var task = httpClient.SendAsync(httpRequest, cancellationToken))
                    using (var response = task.GetAwaiter().GetResult())
                    {
                        log.Debug("{0}. Upload request completed.", nameof(DoUploadFile));

                        response.EnsureSuccessStatusCode();
                    }

                    // Finalizing with an empty block closes the hash after all bytes have gone
                    // through TransformBlock; Hash is unavailable before this.
                    md5.TransformFinalBlock(new byte[0], 0, 0);

                    resource = DoGetResourceInfo(normalizedFullFileName, cancellationToken, 5);

                    // The hash bytes become an uppercase hex string and are compared
                    // case-insensitively with the server's MD5.
                    if (!string.Equals(string.Join("", md5.Hash.Select(p => p.ToString("X2"))), resource.MD5, StringComparison.InvariantCultureIgnoreCase))
                        throw new Exception("File verification failed (MD5)");

                    if (resource.Size != totalSize)
                        throw new Exception("File verification failed (Size)");
                }
            }

            log.Debug("{0}. Return. Path: \"{1}\".", nameof(DoUploadFile), resource?.Path ?? "(null)");

            return resource;
        }

        public YDResourceData DownloadFile(Stream stream, string fileName, Action<long, long> progressCallback = null)
        {
            return DownloadFileAsync(stream, fileName, progressCallback).GetAwaiter().GetResult();
        }

        public YDResourceData DownloadFile(string fileName, Action<long, byte[]> writeChunkAction = null)
        {
            return DownloadFileAsync(fileName, writeChunkAction).GetAwaiter().GetResult();
        }

        public Task<YDResourceData> DownloadFileAsync(Stream stream, string fileName, Action<long, long> progressCallback = null)
        {
            return DownloadFileAsync(stream, fileName, CancellationToken.None, progressCallback);
        }

        public Task<YDResourceData> DownloadFileAsync(string fileName, Action<long, byte[]> writeChunkAction = null)
        {
            return DownloadFileAsync(fileName, CancellationToken.None, writeChunkAction);
        }

        public Task<YDResourceData> DownloadFileAsync(Stream stream, string fileName, CancellationToken cancellationToken, Action<long, long> progressCallback = null)
        {
            return Task.Run(
                () => DoDownloadFile(stream, fileName, cancellationToken, progressCallback));
        }

        public Task<YDResourceData> DownloadFileAsync(string fileName, CancellationToken cancellationToken, Action<long, byte[]> writeChunkAction = null)
        {
            return Task.Run(
                () => DoDownloadFile(fileName, cancellationToken, writeChunkAction));
        }

        /// <summary>
        /// Downloads into a caller-owned stream, splitting the file into byte ranges fetched in
        /// parallel, one task per range. The stream must be readable, writable and seekable: chunks
        /// are written at their own offsets, and with more than one range the whole stream is
        /// rewound and re-read to hash it. maxhThreads is clamped between 1 and
        /// ServiceDefs.Const.MaxParallelTransferringThreads.
        /// </summary>
        private YDResourceData DoDownloadFile(Stream stream, string fileName, CancellationToken cancellationToken, Action<long, long> progressCallback = null, byte? maxhThreads = null)
        {
            var log = Log;

            log.Debug("{0}. Begin. FileName: \"{1}\".", nameof(DoDownloadFile), fileName);

            if (stream == null)
                throw new ArgumentNullException(nameof(stream));

            if (string.IsNullOrWhiteSpace(fileName))
                throw new ArgumentNullException(nameof(fileName));

            if (!stream.CanRead || !stream.CanSeek || !stream.CanWrite)
                throw new ArgumentException(nameof(stream));

            log.Debug("{0}. Requesting remote resource info.", nameof(DoDownloadFile));

            var normalizedPath = NormalizePath(fileName);

            var resource = DoGetResourceInfo(normalizedPath, cancellationToken, 3);

            log.Debug("{0}. Remote resource received.", nameof(DoDownloadFile));

            if (!resource.IsFile)
                throw new Exception("Resource is not a file");

            // A null maxhThreads falls back to the configured maximum, and any value above that
            // maximum is lowered to it.
            var maxParallelTransferringThreads = (byte)Math.Max((byte)1, Math.Min(maxhThreads ?? ServiceDefs.Const.MaxParallelTransferringThreads, ServiceDefs.Const.MaxParallelTransferringThreads));

            // Example: size 10 with 4 threads gives chunkSize 1 + 10/4 = 3, so the ranges are 0-2,
            // 3-5, 6-8 and 9-9. The "+1" keeps the range count at or below the thread count, and
            // Min caps the chunk at the file size.
            var chunkSize = Math.Min(resource.Size, 1 + resource.Size / maxParallelTransferringThreads);

            log.Debug("{0}. Requesting download URL.", nameof(DoDownloadFile));

            var request = new YDGetDownloadUrlRequest(normalizedPath);

            YDLinkResponseData downloadLink;

            using (var executionTask = this.ExecuteAsync(request, cancellationToken))
            {
                downloadLink = executionTask.GetAwaiter().GetResult().Data;
            }

            log.Debug("{0}. Download URL: \"{1}\".", nameof(DoDownloadFile), downloadLink);

            using (var ctsLinked = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken))
            using (var md5 = CustomMD5.Create())
            {
                var progressData = new TransferringProgressData(resource.Size);
                double lastPercent = 0;

                // Without a progress callback no write hook is installed, so the single-range path
                // relies on this hook for its incremental hash.
                Action<long, byte[], int, int> onStreamWrite = null;
                if (progressCallback != null)
                {
                    onStreamWrite = (position, buffer, offset, count) =>
                    {
                        // Incremental hashing is valid only when one range writes the bytes in
                        // order; with several ranges the hash is computed afterward from the
                        // stream.
                        if (maxParallelTransferringThreads == 1)
                            md5.TransformBlock(buffer, offset, count, null, 0);

                        long transferredBytes;
                        long totalBytes;
                        bool shouldReport;

                        lock (progressData)
                        {
                            progressData.Transferred += count;

                            transferredBytes = progressData.Transferred;
                            totalBytes = progressData.Total;

                            double percentCompleted = 100.0 * transferredBytes / Math.Max(1, totalBytes);
                            shouldReport = (percentCompleted - lastPercent) > 1.0 || transferredBytes == totalBytes;
                            if (shouldReport)
                                lastPercent = percentCompleted;
                        }

                        if (!cancellationToken.IsCancellationRequested && shouldReport)
                        {
                            using (var reportingCancellation = new CancellationTokenSource(TimeSpan.FromSeconds(1)))
                            {
                                Task.Run(() => { progressCallback(transferredBytes, totalBytes); }, reportingCancellation.Token);
                            }
                        }
                    };
                }

                var tasks = new List<Task>();

                // A zero-length file creates no range tasks, and the loop advances from one past
                // the end of each inclusive range.
                for (long from = 0; from < resource.Size;)
                {
                    var range = new DataRange(from, from + Math.Min(chunkSize, resource.Size - from) - 1);

                    from = range.To + 1;

                    // Tasks are created unstarted so that no request begins until all ranges are
                    // built and cancellation has been checked once.
                    var task = new Task(() =>
                    {
                        using (var streamContext = new StreamRangeWriter(stream, range.From, onStreamWrite))
                        using (var httpClient = new HttpClient())
                        using (var httpRequest = new HttpRequestMessage(new HttpMethod(downloadLink.Method), downloadLink.Href))
                        {
                            // The Range header is inclusive at both ends, matching the DataRange
                            // bounds.
                            httpRequest.Headers.Add("Range", $"bytes={range.From}-{range.To}");

                            // ResponseHeadersRead returns as soon as headers arrive, so the body
                            // streams into the writer in 1 MiB copies instead of being buffered
                            // whole. The linked token lets a failure in any range cancel every
                            // other range.
                            using (var sendTask = httpClient.SendAsync(httpRequest, HttpCompletionOption.ResponseHeadersRead, ctsLinked.Token))
                            using (var httpResponse = sendTask.GetAwaiter().GetResult())
                            {
                                httpResponse.EnsureSuccessStatusCode();

                                using (var httpContentStream = httpResponse.Content.ReadAsStreamAsync().Result)
                                using (var copyTask = httpContentStream.CopyToAsync(streamContext, 1048576, ctsLinked.Token))
                                {
                                    copyTask.GetAwaiter().GetResult();
                                }
                            }

                            // Flushing here completes this range's writes before its task reports
                            // completion.
                            streamContext.Flush();
                        }
                    });

                    tasks.Add(task);
                }

                cancellationToken.ThrowIfCancellationRequested();

                try
                {
                    Exception taskEx = null;

                    // The loop polls every 100 ms until every task has finished. The first faulted
                    // task found triggers cancellation of the rest, and its AggregateException is
                    // rethrown after all tasks settle.
                    tasks.ForEach(p => p.Start());

                    while (tasks.Any(p => !p.IsCompleted))
                    {
                        Thread.Sleep(100);

                        if (taskEx == null)
                        {
                            taskEx = tasks
                                .Where(p => p.Exception != null)
                                .Select(p => p.Exception)
                                .FirstOrDefault();

                            if (taskEx != null)
                                ctsLinked.Cancel();
                        }
                    }

                    if (taskEx != null)
                        throw taskEx;

                    // Ranges finish out of order, so the multi-range hash is computed in one pass
                    // over the whole stream from position 0.
                    if (maxParallelTransferringThreads != 1)
                    {
                        stream.Position = 0;
                        md5.ComputeHash(stream);
                    }
                    else
                        md5.TransformFinalBlock(new byte[0], 0, 0);

                    if (!string.Equals(string.Join(string.Empty, md5.Hash.Select(p => p.ToString("X2"))), resource.MD5, StringComparison.InvariantCultureIgnoreCase))
                        throw new Exception("File verification failed (MD5)");

                    if (resource.Size != stream.Length)
                        throw new Exception("File verification failed (Size)");
                }
                finally
                {
                    // Tasks still in Created state were never started and are skipped, because
                    // disposing a task that has not completed throws.
                    tasks.Where(p => p.Status != TaskStatus.Created).ToList().ForEach(p => p.Dispose());
                }
            }

            log.Debug("{0}. Return.", nameof(DoDownloadFile));

            return resource;
        }

        /// <summary>
        /// Streams the whole file in one request with no target stream. Each written block is
        /// hashed, counted and optionally passed to writeChunkAction with its position, and the
        /// hash and counted size are then verified against the remote info.
        /// </summary>
        private YDResourceData DoDownloadFile(string fileName, CancellationToken cancellationToken, Action<long, byte[]> writeChunkAction = null)
        {
            if (string.IsNullOrWhiteSpace(fileName))
                throw new ArgumentNullException(nameof(fileName));

            var normalizedPath = NormalizePath(fileName);

            var resource = DoGetResourceInfo(normalizedPath, cancellationToken, 1);
            
            if (!resource.IsFile)
                throw new Exception("Resource is not a file");

            YDLinkResponseData downloadLink;

            var request = new YDGetDownloadUrlRequest(normalizedPath);

            using (var task = this.ExecuteAsync(request, cancellationToken))
            {
                downloadLink = task.GetAwaiter().GetResult().Data;
            }

            using (var md5 = CustomMD5.Create())
            {
                long totalSize = 0;

                using (var streamWriter = new StreamRangeWriter(null, 0,
                    (position, buffer, offset, count) =>
                    {
                        md5.TransformBlock(buffer, offset, count, null, 0);

                        totalSize += count;

                        if (writeChunkAction != null)
                        {
                            // The callback takes a bare array, so a slice is copied out unless the
                            // block already fills the whole buffer.
                            var chunk = (offset == 0 && count == buffer.Length)
                                ? buffer
                                : buffer.Skip(offset).Take(count).ToArray();

                            writeChunkAction(position, chunk);
                        }
                    }))
                using (var httpClient = new HttpClient())
                using (var httpRequest = new HttpRequestMessage(new HttpMethod(downloadLink.Method), downloadLink.Href))
                {
                    using (var task = httpClient.SendAsync(httpRequest, HttpCompletionOption.ResponseHeadersRead, cancellationToken))
                    using (var httpResponse = task.GetAwaiter().GetResult())
                    {
                        httpResponse.EnsureSuccessStatusCode();

                        using (var httpContentStream = httpResponse.Content.ReadAsStreamAsync().Result)
                        using (var copyTask = httpContentStream.CopyToAsync(streamWriter, 1048576, cancellationToken))
                        {
                            copyTask.GetAwaiter().GetResult();
                        }
                    }

                    streamWriter.Flush();
                }

                // A cancellation that did not abort the copy still stops here, before
                // verification.
                cancellationToken.ThrowIfCancellationRequested();

                md5.TransformFinalBlock(new byte[0], 0, 0);

                if (!string.Equals(string.Join(string.Empty, md5.Hash.Select(p => p.ToString("X2"))), resource.MD5, StringComparison.InvariantCultureIgnoreCase))
                    throw new Exception("File verification failed (MD5)");

                if (resource.Size != totalSize)
                    throw new Exception("File verification failed (Size)");
            }

            return resource;
        }

        public YDLinkResponseData GetFileDownloadInfo(string resourcePath)
        {
            return GetFileDownloadInfoAsync(resourcePath).GetAwaiter().GetResult();
        }

        public Task<YDLinkResponseData> GetFileDownloadInfoAsync(string resourcePath)
        {
            return GetFileDownloadInfoAsync(resourcePath, CancellationToken.None);
        }

        public Task<YDLinkResponseData> GetFileDownloadInfoAsync(string resourcePath, CancellationToken cancellationToken)
        {
            return Task.Run(
                () => DoGetFileDownloadInfo(resourcePath, cancellationToken));
        }

        /// <summary>
        /// Returns the raw download link for the caller to use directly.
        /// </summary>
        private YDLinkResponseData DoGetFileDownloadInfo(string resourcePath, CancellationToken cancellationToken)
        {
            var request = new YDGetDownloadUrlRequest(NormalizePath(resourcePath));

            using (var executionTask = this.ExecuteAsync(request, cancellationToken))
            {
                var response = executionTask.GetAwaiter().GetResult();

                var link = response.Data;

                // A templated href needs parameters filled in before use, so it is rejected rather
                // than returned as a usable link.
                if (link.Templated)
                    throw new Exception("Unsupported URI format received (" + link.Href + ").");

                return link;
            }
        }

        /// <summary>
        /// A new lookup happens on each access, which is why each method reads it once into a
        /// local.
        /// </summary>
        private static Logger Log => LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Mutable byte counter shared by the transfer callbacks and also used as their lock
        /// object; Total is fixed at construction.
        /// </summary>
        private class TransferringProgressData
        {
            public TransferringProgressData(long total)
            {
                Total = total;
            }

            public long Transferred { get; set; }

            public long Total { get; }
        }
    }
}
