/*
 * Downloads a whole file or a byte range straight into a caller-supplied stream instead of
 * returning a JSON body. Subclasses only build the HttpRequestMessage. DoExecute adds an optional
 * Range header, sends the request with HttpClient, and on 200 or 206 reads file metadata from the
 * response headers while copying the body into the stream through a StreamRangeWriter. For a full
 * 200 body with a known checksum, it hashes the bytes as they pass and compares the SHA-1 values,
 * and each block it sees also raises OnRangeDownloaded. Error bodies are parsed as JSON into the
 * same result type and handed to the client's error check.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using Net.Tortevik.Client.BackBlaze.Business.Defs;
using Net.Tortevik.Client.BackBlaze.Business.Model;
using Net.Tortevik.Client.Common.Business;
using Net.Tortevik.Client.Common.Model;
using RestSharp;

namespace Net.Tortevik.Client.BackBlaze.Business.Interaction
{
    public abstract class B2DownloadFileBaseRequest : B2RequestBase<B2DownloadFileResponseData>
    {
        /// <summary>
        /// Raised from the writer callback for each block it sees, with the range bounds, the write
        /// position and the bytes.
        /// </summary>
        public event EventHandler<RangeTransferredEventArgs> OnRangeDownloaded;
        /// <summary>
        /// Destination for the body. Only the stream-taking constructor sets it, and that
        /// constructor rejects null.
        /// </summary>
        protected Stream _stream;

        protected abstract HttpRequestMessage GetHttpRequest(BackBlazeClient client);

        /// <summary>
        /// The empty path and POST are placeholders. Subclasses build the full URL in
        /// GetHttpRequest and may change _requestUrl or _requestMethod.
        /// </summary>
        protected B2DownloadFileBaseRequest() : base(string.Empty, Method.POST) { }

        protected B2DownloadFileBaseRequest(Stream stream, DataRange range = null) : this()
        {
            _stream = stream ?? throw new ArgumentNullException(nameof(stream));
            // The range is cloned, so later changes to the caller's object do not alter this
            // request.
            Range = range?.Clone();
        }

        public DataRange Range { get; protected set; }

        protected override B2DownloadFileResponseData DoExecute(BackBlazeClient client, CancellationToken token)
        {
            Log.Trace("{0}. Begin. Range: \"{1}\".", nameof(DoExecute), Range?.Clone());
            var result = new B2DownloadFileResponseData();
            using (var httpClient = new HttpClient())
            using (var httpRequest = GetHttpRequest(client))
            {
                Log.Trace("{0}. Url: \"{1}\".", nameof(DoExecute), httpRequest.RequestUri);
                // A fresh copy for this call. On a full 200 response this local is replaced by the
                // whole-file range, and the Range property is left untouched.
                var range = Range?.Clone();
                if (range != null)
                {
                    // Both ends of an HTTP byte range are inclusive, so From 0 and To 1023 asks
                    // for 1024 bytes.
                    httpRequest.Headers.Add("Range", $"bytes={range.From}-{range.To}");
                }

                try
                {
                    // ResponseHeadersRead returns once the headers arrive, so the body is streamed
                    // rather than buffered. Every async call here is blocked on, which makes
                    // DoExecute synchronous.
                    using (var r = httpClient.SendAsync(httpRequest, HttpCompletionOption.ResponseHeadersRead, token))
                    using (var response = r.GetAwaiter().GetResult())
                    {
                        // Any status other than 200 or 206 is assumed to carry a JSON error body.
                        // It is deserialized into the result so CheckResponseError below can
                        // inspect it.
                        if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.PartialContent)
                        {
                            using (var streamResponse = response.Content.ReadAsStreamAsync().Result)
                            {
                                var serializer = new DataContractJsonSerializer(typeof(B2DownloadFileResponseData));
                                result = serializer.ReadObject(streamResponse) as B2DownloadFileResponseData;
                            }
                        }
                        else
                        {
                            // HttpHeaders.GetValues throws when a header is absent. A success
                            // response missing the id, name, SHA-1 or timestamp header therefore
                            // fails at these reads.
                            result.FileId = response.Headers.GetValues(ServiceDefs.Header.FileId).FirstOrDefault();
                            // The name header is percent-encoded; for example, "a%20b.txt" becomes
                            // "a b.txt".
                            result.FileName = Uri.UnescapeDataString(response.Headers.GetValues(ServiceDefs.Header.FileName).FirstOrDefault());
                            result.ContentType = response.Content.Headers.ContentType?.ToString();
                            result.ContentLength = response.Content.Headers.ContentLength ?? 0;
                            result.ContentSha1 = response.Headers.GetValues(ServiceDefs.Header.ContentSha1).FirstOrDefault();
                            // Headers whose names start with the info prefix, matched
                            // case-insensitively, become FileInfo entries. Each entry is keyed by
                            // the rest of the header name in its original case and holds the
                            // header's first value.
                            result.FileInfo = response.Headers
                                .Where(p => p.Key.StartsWith(ServiceDefs.Header.InfoHeaderPrefix, StringComparison.InvariantCultureIgnoreCase))
                                .GroupBy(p => p.Key).ToDictionary(p => p.Key.Substring(ServiceDefs.Header.InfoHeaderPrefix.Length), p => response.Headers.GetValues(p.Key).FirstOrDefault());
                            // A timestamp that does not parse as a long leaves UploadTimestamp at
                            // its default instead of failing the download.
                            if (long.TryParse(response.Headers.GetValues(ServiceDefs.Header.UploadTimestamp).FirstOrDefault(), out var v))
                            {
                                result.UploadTimestamp = v;
                            }

                            var hasSumm = false;
                            string ToSummStr = null;
                            // Only a full 200 body can be checked against the whole-file SHA-1. A
                            // 206 keeps the requested bounds and skips hashing.
                            if (response.StatusCode == HttpStatusCode.OK)
                            {
                                // A ContentLength of 5000 gives the range 0..4999, so the event
                                // arguments describe the whole file.
                                range = new DataRange(0, result.ContentLength - 1);
                                // GetCheckSumm supplies the expected value; if it returns null or
                                // empty, verification is turned off.
                                ToSummStr = result.GetCheckSumm();
                                hasSumm = !string.IsNullOrEmpty(ToSummStr);
                            }

                            // Declared before the writer so the callback captures the variable
                            // rather than its value. The writer is built while sha1 is still null,
                            // and the callback sees the hash object assigned in the using below
                            // once copying starts.
                            SHA1 sha1 = null;
                            // The writer gets the target stream and the range start. Its callback
                            // hashes each block it is handed and then forwards that block to the
                            // event.
                            using (var writer = new StreamRangeWriter(_stream, range.From, (position, buffer, offset, count) =>
                            {
                                sha1?.TransformBlock(buffer, offset, count, null, 0);
                                RaiseEvents(range, position, buffer, offset, count);
                            }))
                            {
                                var realSumm = string.Empty;
                                using (sha1 = hasSumm ? SHA1.Create() : null)
                                using (var streamResponse = response.Content.ReadAsStreamAsync().Result)
                                {
                                    // Copies in 1 MiB (1,048,576-byte) chunks, and the token can
                                    // cancel the copy.
                                    streamResponse.CopyToAsync(writer, 1024 * 1024, token).GetAwaiter().GetResult();
                                    writer.Flush();

                                    if (sha1 != null)
                                    {
                                        // Finishing with an empty block completes the hash; Hash
                                        // can only be read after this call.
                                        sha1.TransformFinalBlock(new byte[0], 0, 0);
                                        foreach (var p in sha1.Hash)
                                        {
                                            // Each of the 20 hash bytes becomes two lowercase hex
                                            // digits, giving 40 characters.
                                            realSumm += p.ToString("x2");
                                        }
                                    }
                                }
                                // The comparison is case-sensitive, so the expected value matches
                                // only if it is in lowercase hex.
                                if (hasSumm && !string.Equals(ToSummStr, realSumm, StringComparison.InvariantCulture))
                                {
                                    // The message puts the SHA-1 header value beside the computed
                                    // one. By the time this throws, the bytes have already been
                                    // written to the stream.
                                    throw new Exception($"Invalid file checksum. {Environment.NewLine}Received: {result.ContentSha1} {Environment.NewLine}Calculated: {realSumm}");
                                }

                                if (hasSumm)
                                {
                                    result.ContentSha1 = realSumm;
                                }
                            }
                        }

                        // On a 401, the client is told to discard the exact Authorization value
                        // this request carried.
                        if (response.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            var authKey = httpRequest.Headers.GetValues("Authorization").FirstOrDefault();
                            client.DropAutorization(authKey);
                        }
                        // Flattens the headers into one pair per value; a header with two values
                        // yields two entries with the same key.
                        var responseProps = response.Headers.SelectMany(p => p.Value.Select(v => new KeyValuePair<string, object>(p.Key, v))).ToList();
                        BackBlazeClient.CheckResponseError(result, responseProps);
                        // After the client's own check, any remaining non-2xx status throws
                        // HttpRequestException.
                        response.EnsureSuccessStatusCode();
                    }
                }
                catch (TaskCanceledException e)
                {
                    // HttpClient reports its timeout as TaskCanceledException. A cancellation
                    // through token that surfaces the same way is also reported as a timeout.
                    throw new TimeoutException("HttpClient Timeout", e);
                }
            }
            Log.Trace("{0}. End", nameof(DoExecute));
            return result;
        }

        /// <summary>
        /// The bounds come from the local range of the current call, not from the Range property.
        /// </summary>
        private void RaiseEvents(DataRange range, long position, byte[] buffer, int offset, int count)
        {
            OnRangeDownloaded?.Invoke(this, new RangeTransferredEventArgs(range.From, range.To, position, buffer, offset, count));
        }
    }
}
