/*
 * Wraps one B2 storage account: it authorizes lazily with the account id and key, caches that
 * authorization, and passes typed IB2Request objects back to this client for execution. Bucket and
 * file lookups list buckets or file versions and filter the results locally. Delete removes every
 * matching version. Download splits a file into byte ranges fetched in parallel into one seekable
 * stream, then checks the SHA1. Upload sends small files in one request and larger ones as parts
 * through a TaskQueue, then finishes or cancels the large file. The cached authorization is the
 * shared state: CheckResponseResult drops it on a 401, and the next AuthorizationData access signs
 * in again. Public sync methods block on their async forms, which run the private Do* methods
 * through Task.Run.
 */
using Net.Tortevik.Client.BackBlaze.Business.Model;
using Net.Tortevik.Client.BackBlaze.Business.Interaction;
using NLog;
using System;
using System.IO;
using System.Net;
using System.Web;
using RestSharp;
using System.Text;
using System.Linq;
using System.Data;
using System.Collections.Generic;
using Net.Tortevik.Client.BackBlaze.Business.Defs;
using System.Net.Http;
using System.Threading;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Reflection;
using Net.Tortevik.Client.Common.Model;
using Net.Tortevik.Client.Common.Business;
using System.Runtime.ExceptionServices;

namespace Net.Tortevik.Client.BackBlaze
{
	public class BackBlazeClient
	{
		/// <summary>
		/// Asks NLog for the logger on every access instead of caching it in a field.
		/// </summary>
		private static Logger Log { get { return LogManager.GetCurrentClassLogger(); } }
		/// <summary>
		/// Exception types that IsRetryAfterException may treat as transient; the check compares
		/// the thrown type against these with IsAssignableFrom.
		/// </summary>
		internal static readonly Type[] _exceptionTypes = new Type[] {
				typeof(B2Exception),
				typeof(WebException),
				typeof(HttpRequestException),
				typeof(TimeoutException),
			};

		/// <summary>
		/// The id and key are used only to build the Basic header in AuthorizationData, so later
		/// requests can sign in again after a drop.
		/// </summary>
		private string _accountId;
		private string _applicationKey;
		/// <summary>
		/// Null means not authorized. It is volatile so the unlocked first read in
		/// AuthorizationData sees writes made under _lock by other threads.
		/// </summary>
		private volatile B2AuthorizeAccountResponseData _authorizationData;
		/// <summary>
		/// Guards both setting the authorization in AuthorizationData and clearing it in
		/// DropAutorization.
		/// </summary>
		private readonly object _lock = new Object();

		public BackBlazeClient(string accountId, string applicationKey)
		{
			_authorizationData = null;
			_accountId = accountId;
			_applicationKey = applicationKey;
		}

		/// <summary>
		/// Reads the field directly, so unlike the properties below it never sends an authorization
		/// request.
		/// </summary>
		public bool IsAuthorized { get { return (_authorizationData != null); } }
		/// <summary>
		/// Each of these reads AuthorizationData, so the first access can block on a network call
		/// and its retries.
		/// </summary>
		public string AccountId { get { return AuthorizationData?.AccountId; } }
		public string AuthorizationToken { get { return AuthorizationData?.AuthorizationToken; } }
		/// <summary>
		/// Trailing slashes are removed, so "…/api/" is returned as "…/api".
		/// </summary>
		public string ApiUrl { get { return AuthorizationData?.ApiUrl?.TrimEnd('/'); } }
		public string DownloadUrl { get { return AuthorizationData?.DownloadUrl?.TrimEnd('/'); } }
		/// <summary>
		/// No null check is needed: AuthorizationData returns non-null data or throws.
		/// </summary>
		public int RecommendedPartSize { get { return AuthorizationData.RecommendedPartSize; } }
		public int AbsoluteMinimumPartSize { get { return AuthorizationData.AbsoluteMinimumPartSize; } }
		/// <summary>
		/// Double-checked lazy authorization: it returns the cached data, or signs in under _lock
		/// and caches the response.
		/// </summary>
		internal B2AuthorizeAccountResponseData AuthorizationData
		{
			get
			{
				// The volatile field is read once into a local, so a drop on another thread
				// between the check and the return cannot produce null.
				B2AuthorizeAccountResponseData result = _authorizationData;
				if (result == null)
				{
					lock (_lock)
					{
						// Checked again inside the lock because another thread may have finished
						// signing in while this one waited.
						if (_authorizationData == null)
						{
							// HTTP Basic credentials: base64 of "accountId:applicationKey" in
							// UTF-8.
							string authString = Convert.ToBase64String(Encoding.UTF8.GetBytes(_accountId + ":" + _applicationKey));
							// The resource is empty, so the request goes straight to
							// ServiceDefs.AutorizeUrl.
							var request = new RestRequest(string.Empty);
							request.AddHeader("Authorization", "Basic " + authString);
							request.AddHeader("Content-Type", "application/json; charset=utf-8");
							request.AddHeader("Connection", "Close");
							var client = new RestClient(ServiceDefs.AutorizeUrl);
							int attemptNumber = 1;

							// Loops until a response body is stored. A failed attempt either
							// retries after the delay chosen in IsRetryAfterException or rethrows.
							while (_authorizationData == null)
							{
								try
								{
									IRestResponse<B2AuthorizeAccountResponseData> response = client.Execute<B2AuthorizeAccountResponseData>(request);
									// Throws for transport errors, timeouts, error bodies and
									// non-success codes, so only a good response reaches the
									// assignment.
									CheckResponseResult(response);
									_authorizationData = response.Data;
								}
								catch (Exception exception)
								{
									// The retry delay sleeps while _lock is held, so other threads
									// that need authorization wait too. Counting from attempt 1,
									// at most five attempts are made.
									if (!IsRetryAfterException(exception, ref attemptNumber))
										throw;
								}
							}
						}
						// Read inside the lock, where a drop cannot run at the same moment.
						result = _authorizationData;
					}
				}
				return result;
			}
		}

		/// <summary>
		/// Decides whether a failed call should be repeated and, if so, also does the wait and
		/// increments attemptNumber through ref. It returns true only when attemptNumber is below
		/// 5, the exception type passes the _exceptionTypes check, and the B2 error code does not
		/// end in "cap_exceeded". Otherwise it returns false at once without sleeping.
		/// </summary>
		internal static bool IsRetryAfterException(Exception exception, ref int attemptNumber)
		{
			bool result = false;
			// An AggregateException from task.Result is flattened and its first inner exception is
			// examined. An aggregate with no inner exceptions is examined as itself.
			Exception checkedException = (exception as AggregateException)?.Flatten().InnerExceptions.FirstOrDefault() ?? exception;
			Type exceptionType = checkedException.GetType();
			if (attemptNumber < 5 && _exceptionTypes.Where(t => exceptionType.IsAssignableFrom(t)).Any())
			{
				B2Exception b2Exception = checkedException as B2Exception;
				// Non-B2 exceptions and a null code become an empty string, which passes. Codes
				// ending in cap_exceeded, in any case, are final.
				if (!(b2Exception?.ErrorCode ?? string.Empty).EndsWith("cap_exceeded", StringComparison.InvariantCultureIgnoreCase))
				{
					// A RetryAfter value carried by the B2Exception takes priority over the
					// computed delays below.
					int? retryAfterSeconds = b2Exception?.RetryAfter;
					if (!retryAfterSeconds.HasValue)
					{
						// A 503 backs off exponentially and anything else linearly. On attempt 3 a
						// 503 waits 2^2 = 4 s and other errors wait 3 s; on attempt 4 they wait 8
						// s and 4 s.
						retryAfterSeconds = (b2Exception?.HttpStatusCode == HttpStatusCode.ServiceUnavailable)
							? (int)Math.Pow(2, attemptNumber - 1)
							: attemptNumber;
					}
					// Blocks the calling thread; the seconds are converted to milliseconds.
					Thread.Sleep(retryAfterSeconds.Value * 1000);
					attemptNumber++;
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// A null body or an empty error code means success here. Any non-empty code becomes a
		/// B2Exception that also carries the response headers.
		/// </summary>
		internal static void CheckResponseError(B2ErrorData errorData, IEnumerable<KeyValuePair<string, object>> responseHeaders)
		{
			if ((errorData != null) && (!String.IsNullOrEmpty(errorData.Code)))
			{
				throw new B2Exception(errorData, responseHeaders);
			}
		}

		/// <summary>
		/// Clears the cached authorization only if the token that failed is still the current one.
		/// A 401 from an older token then cannot discard a newer sign-in made by another thread. A
		/// missing or blank token clears it unconditionally.
		/// </summary>
		internal void DropAutorization(string authorizationToken)
		{
			if (String.IsNullOrWhiteSpace(authorizationToken) || (authorizationToken == _authorizationData?.AuthorizationToken))
			{
				lock (_lock)
				{
					// Repeated under the lock because the authorization may have changed since the
					// unlocked check.
					if (String.IsNullOrWhiteSpace(authorizationToken) || (authorizationToken == _authorizationData?.AuthorizationToken))
					{
						_authorizationData = null;
					}
				}
			}
		}

		/// <summary>
		/// The checks run in a fixed order. A 401, in the HTTP status or the body status, first
		/// drops the authorization, and the later checks still run so the call fails, usually as a
		/// retryable B2Exception. Otherwise a RestSharp timeout becomes a TimeoutException. Next
		/// come the transport exception, an error code in the body, and finally any other
		/// non-success status as an HttpException.
		/// </summary>
		internal void CheckResponseResult<T>(IRestResponse<T> response) where T : B2ErrorData, new()
		{
			if ((response.StatusCode == HttpStatusCode.Unauthorized) || (response.Data?.Status == HttpStatusCode.Unauthorized))
			{
				// Recovers the Authorization header value that this request was sent with, so
				// DropAutorization only clears that exact token; null if the request had no such
				// header.
				string authorizationToken = response.Request.Parameters.Where(p => p.Type == ParameterType.HttpHeader).Where(p => String.Equals(p.Name, "Authorization", StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault()?.Value?.ToString();
				DropAutorization(authorizationToken);
			}
			else if (response.ResponseStatus == ResponseStatus.TimedOut)
			{
				// Only checked when the response was not a 401, because of the else.
				throw new TimeoutException(@"RestSharp Timeout.");
			}
			if (response.ErrorException != null)
			{
				throw response.ErrorException;
			}

			// Copied to name/value pairs for the B2Exception built in CheckResponseError.
			var responseHeaders = response.Headers.Select(p => new KeyValuePair<string, object>(p.Name, p.Value)).ToList();
			CheckResponseError(response.Data, responseHeaders);
			if (!response.IsSuccessful)
			{
				throw new HttpException((int)response.StatusCode, response.StatusDescription);
			}
		}

		/// <summary>
		/// Execute request in current thread.
		/// </summary>
		public B2Response<TResponseData> Execute<TResponseData>(IB2Request<TResponseData> request) where TResponseData: B2ErrorData, new()
		{
			// The request object drives its own HTTP call and receives this client to do it.
			return request.Execute(this);
		}

		/// <summary>
		/// Start request as a task.
		/// </summary>
		public Task<B2Response<TResponseData>> ExecuteAsync<TResponseData>(IB2Request<TResponseData> request) where TResponseData : B2ErrorData, new()
		{
			return request.ExecuteAsync(this);
		}

		/// <summary>
		/// Start request as a task.
		/// </summary>
		public Task<B2Response<TResponseData>> ExecuteAsync<TResponseData>(IB2Request<TResponseData> request, CancellationToken token) where TResponseData : B2ErrorData, new()
		{
			return request.ExecuteAsync(this, token);
		}

		/// <summary>
		/// Collects the versions whose name equals fileName exactly and whose action is the file
		/// type, listing by prefix ten entries per page. An empty or blank name returns an empty
		/// list without any request. Cancellation ends the loop quietly and returns what was
		/// gathered so far.
		/// </summary>
		private IEnumerable<B2FileData> DoGetFileVersions(B2BucketId bucketIdOrName, string fileName, CancellationToken token)
		{
			var checkedVersions = new List<B2FileData>();
			if (!String.IsNullOrWhiteSpace(fileName))
			{
				// Resolves a bucket name to its id, with one list-buckets call when a name was
				// given.
				string bucketId = DoGetBucketId(bucketIdOrName, B2BucketIdType.BucketId, token);
				if (String.IsNullOrWhiteSpace(bucketId))
				{
					throw new Exception("Bucket not found");
				}

				var request = new B2ListFileVersionsRequest(bucketId)
				{
					Prefix = fileName,
					MaxFileCount = 10,
				};

				while (!token.IsCancellationRequested)
				{
					using (Task<B2Response<B2ListFileVersionsResponseData>> task = ExecuteAsync(request, token))
					{
						// task.Result blocks; any failure surfaces wrapped in an
						// AggregateException.
						B2ListFileVersionsResponseData filesData = task.Result.Data;
						if (filesData.Files == null)
							break;

						// The prefix also matches longer names, such as "a.txt.bak" for "a.txt",
						// and hidden or other actions, so entries are filtered here.
						IEnumerable<B2FileData> files = task.Result.Data.Files.Where(f => String.Equals(f.FileName, fileName))
																			  .Where(f => String.Equals(f.Action, ServiceDefs.BucketItemType.File, StringComparison.InvariantCultureIgnoreCase));
						checkedVersions.AddRange(files);
						// Stops when this page had any entry filtered out, treating that as the
						// end of the matching run, or when there is no next page. A page of 10
						// with 10 matches continues; a page of 10 with 7 matches stops.
						if (!files.Any() || (files.Count() < filesData.Files.Count) || String.IsNullOrEmpty(filesData.NextFileId))
						{
							break;
						}

						// The next page starts from the position the service returned, using both
						// the file id and the name.
						request.StartFileId = filesData.NextFileId;
						request.StartFileName = filesData.NextFileName;
					}
				}
			}
			return checkedVersions;
		}

		/// <summary>
		/// Converts a bucket reference to the requested kind. If it is already that kind it is
		/// returned without a request; otherwise all buckets are listed. Returns null when no
		/// bucket matches or resultType is neither kind.
		/// </summary>
		private string DoGetBucketId(B2BucketId bucketIdOrName, B2BucketIdType resultType, CancellationToken token)
		{
			if (bucketIdOrName.IdType == resultType)
			{
				return bucketIdOrName.Id;
			}

			Log.Debug(@"BackBlazeClient.DoGetBucketId. BucketId: ""{0}"", BucketIdType: {1}", bucketIdOrName.Id, bucketIdOrName.IdType.ToString());

			B2BucketData bucketData = DoGetBucketInfo(bucketIdOrName, token);
			string result = null;
			if (bucketData != null)
			{
				switch (resultType)
				{
					case B2BucketIdType.BucketId:
						result = bucketData.BucketId;
						break;
					case B2BucketIdType.BucketName:
						result = bucketData.BucketName;
						break;
					default:
						break;
				}
			}
			
			Log.Debug(@"BackBlazeClient.DoGetBucketId. Returns: ""{0}""", result);

			return result;
		}

		/// <summary>
		/// Get check summ on stream from its start to end of stream
		/// </summary>
		public string GetCheckSumm(Stream stream, CancellationToken token)
		{
			// Hashes the whole stream from position 0, whatever its current position, in 1 MiB
			// blocks, and returns lowercase hex, always 40 characters for SHA1. The stream must be
			// seekable with a known Length. Its position is restored in finally, even on
			// cancellation. An empty stream gives the hash of zero bytes.
			string result = String.Empty;

			long position = stream.Position;
			try
			{
				using (SHA1 sha1 = SHA1.Create())
				{
					byte[] buffer = new byte[1048576];
					int readCount;
					stream.Position = 0;
					long end = stream.Length;
					while (stream.Position < end)
					{
						readCount = stream.Read(buffer, 0, buffer.Length);
						sha1.TransformBlock(buffer, 0, readCount, null, 0);
						// Cancellation is checked after each block, so at most one more megabyte
						// is read after the token fires.
						token.ThrowIfCancellationRequested();
					}
					// A zero-length final block only finishes the hash; every byte was already fed
					// in through TransformBlock.
					sha1.TransformFinalBlock(buffer, 0, 0);
					foreach (byte b in sha1.Hash)
						result += b.ToString("x2");
				}
			}
			finally
			{
				stream.Position = position;
			}

			return result;
		}

		/// <summary>
		/// Sync request: Get bucket's description
		/// </summary>
		public B2BucketData GetBucketInfo(B2BucketId bucketIdOrName)
		{
			// The sync forms block on Result, so failures reach the caller as AggregateException,
			// not as the original exception.
			using (Task<B2BucketData> result = GetBucketInfoAsync(bucketIdOrName))
			{
				return result.Result;
			}
		}

		/// <summary>
		/// Async request: Get bucket's description
		/// </summary>
		public Task<B2BucketData> GetBucketInfoAsync(B2BucketId bucketIdOrName)
		{
			return GetBucketInfoAsync(bucketIdOrName, CancellationToken.None);
		}

		/// <summary>
		/// Async request: Get bucket's description
		/// </summary>
		public Task<B2BucketData> GetBucketInfoAsync(B2BucketId bucketIdOrName, CancellationToken token)
		{
			// The token is passed only to the inner request, not to Task.Run, so it cannot stop
			// the task from being scheduled.
			return Task.Run<B2BucketData>(() => DoGetBucketInfo(bucketIdOrName, token));
		}

		/// <summary>
		/// Lists buckets of every type and picks the first one whose id or name equals the given
		/// value, comparing case-sensitively. Returns null when none matches or the id type is
		/// neither kind.
		/// </summary>
		private B2BucketData DoGetBucketInfo(B2BucketId bucketIdOrName, CancellationToken token)
		{
			Log.Debug(@"BackBlazeClient.DoGetBucketInfo. BucketId: ""{0}"", BucketIdType: {1}", bucketIdOrName.Id, bucketIdOrName.IdType.ToString());

			B2ListBucketsResponseData listResult = null;
			var response = ExecuteAsync<B2ListBucketsResponseData>(new B2ListBucketsRequest(new string[] { ServiceDefs.BucketType.All }), token);

			using (response)
			{
				listResult = response.Result.Data;
			}

			B2BucketData bucketData = null;
			List<B2BucketData> buckets = listResult.Buckets;
			switch (bucketIdOrName.IdType)
			{
				case B2BucketIdType.BucketId:
					bucketData = buckets.FirstOrDefault(p => p.BucketId == bucketIdOrName.Id);
					break;
				case B2BucketIdType.BucketName:
					bucketData = buckets.FirstOrDefault(p => p.BucketName == bucketIdOrName.Id);
					break;
				default:
					break;
			}

			Log.Debug(@"BackBlazeClient.DoGetBucketInfo. Returns: BucketId: ""{0}"", BucketName: ""{1}""", bucketData?.BucketId, bucketData?.BucketName);

			return bucketData;
		}

		/// <summary>
		/// Sync request: Get file's data
		/// </summary>
		public B2FileData GetFileInfo(B2BucketId bucketIdOrName, string fileName)
		{
			using (Task<B2FileData> result = GetFileInfoAsync(bucketIdOrName, fileName))
			{
				return result.Result;
			}
		}

		/// <summary>
		/// Async request: Get file's data
		/// </summary>
		public Task<B2FileData> GetFileInfoAsync(B2BucketId bucketIdOrName, string fileName)
		{
			return GetFileInfoAsync(bucketIdOrName, fileName, CancellationToken.None);
		}

		/// <summary>
		/// Async request: Get file's data
		/// </summary>
		public Task<B2FileData> GetFileInfoAsync(B2BucketId bucketIdOrName, string fileName, CancellationToken token)
		{
			return Task.Run<B2FileData>(() => DoGetFileInfo(bucketIdOrName, fileName, token));
		}

		/// <summary>
		/// Sync method: Get file information by id.
		/// </summary>
		public B2FileData GetFileInfo(string fileId)
		{
			using (Task<B2FileData> result = GetFileInfoAsync(fileId))
			{
				return result.Result;
			}
		}

		/// <summary>
		/// Async method: Get file information by id.
		/// </summary>
		public Task<B2FileData> GetFileInfoAsync(string fileId)
		{
			return GetFileInfoAsync(fileId, CancellationToken.None);
		}

		/// <summary>
		/// Async method: Get file information by id.
		/// </summary>
		public Task<B2FileData> GetFileInfoAsync(string fileId, CancellationToken token)
		{
			return Task.Run<B2FileData>(() => DoGetFileInfo(fileId, token));
		}

		/// <summary>
		/// Fetches one file's metadata by id and wraps it in B2FileData.
		/// </summary>
		private B2FileData DoGetFileInfo(string fileId, CancellationToken token)
		{
			try
			{
				using (Task<B2Response<B2GetFileInfoResponseData>> filesInfo = ExecuteAsync<B2GetFileInfoResponseData>(new B2GetFileInfoRequest(fileId), token))
				{
					return new B2FileData(filesInfo.Result.Data);
				}
			}
			catch (B2Exception exception)
			{
				// Inside this catch, a B2Exception with error code not_found, in any case, gives
				// null; any other B2Exception is rethrown.
				if (String.Equals(exception.ErrorCode, @"not_found", StringComparison.InvariantCultureIgnoreCase))
					return null;
				else
					throw;
			}
		}

		/// <summary>
		/// Returns the newest matching version by UploadedAt, or null when the name has no file
		/// versions.
		/// </summary>
		private B2FileData DoGetFileInfo(B2BucketId bucketIdOrName, string fileName, CancellationToken token)
		{
			return DoGetFileVersions(bucketIdOrName, fileName, token).OrderByDescending(f => f.UploadedAt).FirstOrDefault();
		}

		/// <summary>
		/// Sync request: Delete file.
		/// </summary>
		public IEnumerable<B2FileData> DeleteFile(B2BucketId bucketIdOrName, string fileName)
		{
			using (Task<IEnumerable<B2FileData>> task = DeleteFileAsync(bucketIdOrName, fileName))
			{
				return task.Result;
			}
		}

		/// <summary>
		/// Async request: Delete file.
		/// </summary>
		public Task<IEnumerable<B2FileData>> DeleteFileAsync(B2BucketId bucketIdOrName, string fileName)
		{
			return DeleteFileAsync(bucketIdOrName, fileName, CancellationToken.None);
		}

		/// <summary>
		/// Async request: Delete file.
		/// </summary>
		public Task<IEnumerable<B2FileData>> DeleteFileAsync(B2BucketId bucketIdOrName, string fileName, CancellationToken token)
		{
			return Task.Run<IEnumerable<B2FileData>>(() => DoDeleteFile(bucketIdOrName, fileName, token));
		}

		/// <summary>
		/// Deletes every version found for the name, oldest first and one at a time, reusing one
		/// request object with only its FileId changed. It returns the versions it found, an empty
		/// list when there were none. A failure stops the loop, and later versions are left in
		/// place.
		/// </summary>
		private IEnumerable<B2FileData> DoDeleteFile(B2BucketId bucketIdOrName, string fileName, CancellationToken token)
		{
			var checkedVersions = DoGetFileVersions(bucketIdOrName, fileName, token);
			if (checkedVersions.Any())
			{
				var request = new B2DeleteFileVersionRequest(fileName, null);
				foreach (B2FileData fileData in checkedVersions.OrderBy(f => f.UploadedAt))
				{
					request.FileId = fileData.FileId;
					using (Task<B2Response<B2DeleteFileVersionResponseData>> task = ExecuteAsync<B2DeleteFileVersionResponseData>(request, token))
					{
						task.Wait();
					}
				}
			}
			return checkedVersions;
		}

		/// <summary>
		/// Sync request: Download file content in parallel
		/// </summary>
		public B2FileData DownloadFile(Stream stream, string fileId, Action<long, long> progressCallback = null)
		{
			using (Task<B2FileData> downloadResult = DownloadFileAsync(stream, fileId, progressCallback))
			{
				return downloadResult.Result;
			}
		}

		/// <summary>
		/// Sync request: Download file content in parallel
		/// throws exception if file was not found
		/// </summary>
		public B2FileData DownloadFile(Stream stream, B2BucketId bucketIdOrName, string fileName, Action<long, long> progressCallback = null)
		{
			using (Task<B2FileData> downloadResult = DownloadFileAsync(stream, bucketIdOrName, fileName, progressCallback))
			{
				return downloadResult.Result;
			}
		}

		/// <summary>
		/// Async request: Download file content in parallel
		/// </summary>
		public Task<B2FileData> DownloadFileAsync(Stream stream, string fileId, Action<long, long> progressCallback = null)
		{
			return DownloadFileAsync(stream, fileId, CancellationToken.None, progressCallback);
		}

		/// <summary>
		/// Async request: Download file content in parallel
		/// throws exception if file was not found
		/// </summary>
		public Task<B2FileData> DownloadFileAsync(Stream stream, B2BucketId bucketIdOrName, string fileName, Action<long, long> progressCallback = null)
		{
			return DownloadFileAsync(stream, bucketIdOrName, fileName, CancellationToken.None, progressCallback);
		}

		/// <summary>
		/// Async request: Download file content in parallel
		/// </summary>
		public Task<B2FileData> DownloadFileAsync(Stream stream, string fileId, CancellationToken token, Action<long, long> progressCallback = null)
		{
			return Task.Run<B2FileData>(() => DoDownloadFile(stream, fileId, token, progressCallback));
		}

		/// <summary>
		/// Async request: Download file content in parallel
		/// throws exception if file was not found
		/// </summary>
		public Task<B2FileData> DownloadFileAsync(Stream stream, B2BucketId bucketIdOrName, string fileName, CancellationToken token, Action<long, long> progressCallback = null)
		{
			return Task.Run<B2FileData>(() => DoDownloadFile(stream, bucketIdOrName, fileName, token, progressCallback));
		}

		private B2FileData DoDownloadFile(Stream stream, string fileId, CancellationToken token, Action<long, long> progressCallback = null)
		{
			B2FileData fileInfo = DoGetFileInfo(fileId, token);
			if (fileInfo == null)
			{
				throw new Exception("File not found");
			}
			return DoDownloadFile(stream, fileInfo, token, progressCallback);
		}

		private B2FileData DoDownloadFile(Stream stream, B2BucketId bucketIdOrName, string fileName, CancellationToken token, Action<long, long> progressCallback = null)
		{
			B2FileData fileInfo = DoGetFileInfo(bucketIdOrName, fileName, token);
			if (fileInfo == null)
			{
				throw new Exception("File not found");
			}
			return DoDownloadFile(stream, fileInfo, token, progressCallback);
		}

		/// <summary>
		/// Downloads the whole file into the given stream in parallel byte ranges. The stream must
		/// be readable, seekable and writable. Part size is min(length,
		/// max(AbsoluteMinimumPartSize, 1 + length / MaxParallelTransferringThreads)), so a file
		/// shorter than the minimum part size is fetched as one part. A zero-length file creates no
		/// parts and returns without any download request.
		/// </summary>
		private B2FileData DoDownloadFile(Stream stream, B2FileData fileInfo, CancellationToken token, Action<long, long> progressCallback = null)
		{
			if (stream == null)
			{
				throw new ArgumentNullException("stream");
			}
			if (fileInfo == null)
			{
				throw new ArgumentNullException("fileInfo");
			}
			if (!stream.CanRead || !stream.CanSeek || !stream.CanWrite)
			{
				throw new ArgumentException("stream");
			}

			long onePartSize = Math.Min(fileInfo.ContentLength, Math.Max(AbsoluteMinimumPartSize, 1 + fileInfo.ContentLength / ServiceDefs.Const.MaxParallelTransferringThreads));
			// An inner token source lets one failed part cancel the others without touching the
			// caller's token. The caller's cancellation still reaches the parts through Register.
			using (CancellationTokenSource tokenSource = new CancellationTokenSource())
			using (token.Register(() => tokenSource.Cancel()))
			{
				CancellationToken internalToken = tokenSource.Token;

				EventHandler<RangeTransferredEventArgs> onProgress = null;
				if (progressCallback != null)
				{
					// Progress from all parts is added up under a lock on progressData. It is
					// reported only when it has risen by more than one percentage point since the
					// last report, or when the download is complete.
					TransferringProgressData progressData = new TransferringProgressData(fileInfo.ContentLength);
					double lastPercent = 0;
					onProgress = delegate (object sender, RangeTransferredEventArgs eventData)
					{
						long transferred = 0;
						long total = 0;
						bool reportProgress = false;
						lock (progressData)
						{
							progressData.Transferred += eventData.BufferCount;
							transferred = progressData.Transferred;
							total = progressData.Total;
							// Math.Max(1, total) keeps a zero-length total from dividing by zero.
							double percent = 100.0 * transferred / Math.Max(1, total);
							// With the last report at 10%, 10.8% is not reported and 11.2% is.
							reportProgress = (percent - lastPercent > 1) || (transferred == total);
							if (reportProgress)
								lastPercent = percent;
						}
						if (!internalToken.IsCancellationRequested & reportProgress)
						{
							using (var progressTokenSource = new CancellationTokenSource(1000))
							{
								// The callback runs on the thread pool so it does not hold up the
								// download. Separate Task.Run calls can arrive out of order.
								Task.Run(() => progressCallback(transferred, total), progressTokenSource.Token);
							}
						}
					};
				}

				List<Task> taskList = new List<Task>();
				long totalRead = 0;
				// The ranges are inclusive on both ends. A length of 10 with part size 4 gives
				// 0–3, 4–7 and 8–9.
				while (totalRead < fileInfo.ContentLength)
				{
					long rangeLength = Math.Min(onePartSize, fileInfo.ContentLength - totalRead);
					DataRange range = new DataRange(totalRead, totalRead + rangeLength - 1);
					totalRead = range.To + 1;

					// Tasks are created unstarted, so every range is built and the caller's token
					// is checked before any download begins.
					Task taskPart = new Task(() =>
												{
													B2DownloadFileByIdRequest fileDownloadRequest = new B2DownloadFileByIdRequest(stream, fileInfo.FileId, range);
													if (onProgress != null)
													{
														fileDownloadRequest.OnRangeDownloaded += onProgress;
													}
													using (var task = ExecuteAsync<B2DownloadFileResponseData>(fileDownloadRequest, internalToken))
													{
														task.Wait();
													}
												});
					taskList.Add(taskPart);
				}

				// A cancellation before the start throws here, and none of the part tasks ever
				// runs.
				token.ThrowIfCancellationRequested();
				try
				{
					Exception exception = null;
					taskList.ForEach((t) => t.Start());
					// Polls every 100 ms. After the first failed task it cancels the inner token,
					// but it still waits until every part has finished before going on.
					while (taskList.Any(t => !t.IsCompleted))
					{
						Thread.Sleep(100);
						if (exception == null)
						{
							exception = taskList.Where(t => t.Exception != null).Select(t => t.Exception).FirstOrDefault();
							if (exception != null)
								tokenSource.Cancel();
						}
					}

					if (exception != null)
					{
						// Rethrows the failed task's AggregateException.
						throw exception;
					}

					string fileCheckSumm = fileInfo.GetCheckSumm();
					// The stream is hashed again and compared only when the file has a stored
					// checksum and was fetched in more than one part.
					if (!String.IsNullOrWhiteSpace(fileCheckSumm) && (taskList.Count > 1))
					{
						string downloadCheckSumm = GetCheckSumm(stream, token);
						if (!String.Equals(fileCheckSumm, downloadCheckSumm, StringComparison.InvariantCulture))
						{
							throw new Exception(@"Invalid file checksum. " + Environment.NewLine + @"Received: " + fileCheckSumm + @" " + Environment.NewLine + @"Calculated: " + downloadCheckSumm);
						}
					}
				}
				finally
				{
					// Only tasks that were started are disposed; tasks still in the Created state
					// are skipped.
					taskList.Where(t => (t.Status != TaskStatus.Created)).ToList().ForEach((t) => t.Dispose());
				}
			}

			return fileInfo;
		}

		/// <summary>
		/// Sync request: Upload file content
		/// </summary>
		public B2FileData UploadFile(FileInfo fileInfo, B2BucketId bucketIdOrName, string fullFileName, Action<long, long> progressCallback = null)
		{
			using (Task<B2FileData> task = UploadFileAsync(fileInfo, bucketIdOrName, fullFileName, progressCallback))
			{
				return task.Result;
			}
		}

		/// <summary>
		/// Async request: Upload file content
		/// </summary>
		public Task<B2FileData> UploadFileAsync(FileInfo fileInfo, B2BucketId bucketIdOrName, string fullFileName, Action<long, long> progressCallback = null)
		{
			return UploadFileAsync(fileInfo, bucketIdOrName, fullFileName, CancellationToken.None, progressCallback);
		}

		/// <summary>
		/// Async request: Upload file content
		/// </summary>
		public Task<B2FileData> UploadFileAsync(FileInfo fileInfo, B2BucketId bucketIdOrName, string fullFileName, CancellationToken token, Action<long, long> progressCallback = null)
		{
			return Task.Run<B2FileData>(() => DoUploadFile(fileInfo, bucketIdOrName, fullFileName, token, progressCallback));
		}

		/// <summary>
		/// Validates the arguments, signs in, resolves the bucket id, then picks the method: files
		/// no larger than minimumPartSize go up in one request, and larger ones go up as parts of a
		/// large file. The session GUID only ties this upload's log lines together.
		/// </summary>
		private B2FileData DoUploadFile(FileInfo fileInfo, B2BucketId bucketIdOrName, string fullFileName, CancellationToken token, Action<long, long> progressCallback = null)
		{
			if (fileInfo == null)
			{
				throw new ArgumentNullException("fileInfo");
			}

			if (bucketIdOrName == null)
			{
				throw new ArgumentNullException("bucketIdOrName");
			}

			if (String.IsNullOrWhiteSpace(fullFileName))
			{
				throw new ArgumentException("fullFileName");
			}

			Guid sessionId = Guid.NewGuid();
			Log.Debug(@"BackBlazeClient.DoUploadFile. Session: {0} FileName: ""{1}""; BucketId: ""{2}""", sessionId, fileInfo.FullName, bucketIdOrName.Id);

			B2FileData result = null;
			// One snapshot of the authorization is used for the part-size limits; reading it also
			// forces a sign-in before any upload work.
			B2AuthorizeAccountResponseData autorization = this.AuthorizationData;
			// For example, with a recommended part size of 100,000,000 and a minimum of 5,000,000,
			// this gives 25,000,000, so a 20 MB file goes up in one request.
			int minimumPartSize = Math.Max(autorization.AbsoluteMinimumPartSize, autorization.RecommendedPartSize / 4);
			string bucketId = DoGetBucketId(bucketIdOrName, B2BucketIdType.BucketId, token);
			if (String.IsNullOrEmpty(bucketId))
			{
				throw new Exception("Bucket not found");
			}

			token.ThrowIfCancellationRequested();

			// FileShare.Read lets other readers open the file during the upload.
			using (FileStream stream = fileInfo.Open(FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				long fileLength = stream.Length;
				Log.Debug(@"BackBlazeClient.DoUploadFile. Session: {0} File length: {1}", sessionId, fileLength);

				TransferringProgressData progressData = new TransferringProgressData(fileLength);
				double lastProgressPercent = 0;

				// Adds a delta, possibly negative, to the shared total under a lock. Math.Abs
				// means a drop of one point or more, after a failed attempt is rolled back, is
				// reported too. Reports go through Task.Run, and errors from starting them are
				// ignored.
				void ProgressCallbackProxy(long transferred)
				{
					if ((progressCallback != null && !token.IsCancellationRequested))
					{
						long newTransferred;
						long total;
						bool reportProgress = false;
						lock (progressData)
						{
							progressData.Transferred += transferred;
							total = progressData.Total;
							newTransferred = progressData.Transferred;
							double percent = 100 * (double)newTransferred / Math.Max(1L, total);
							reportProgress = (Math.Abs(percent - lastProgressPercent) >= 1.0) || (newTransferred == total);
							if (reportProgress)
								lastProgressPercent = percent;
							Log.Trace(@"BackBlazeClient.DoUploadFile. Session: {0} Transferred: {1} / {2}", sessionId, newTransferred, total);
						}
						if (!token.IsCancellationRequested & reportProgress)
						{
							try
							{
								using (var progressTokenSource = new CancellationTokenSource(1000))
								{
									Task.Run(() => progressCallback(newTransferred, total), progressTokenSource.Token);
								}
							}
							catch
							{
							}
						}
					}
				}


				if (fileLength <= minimumPartSize)
				{
					Log.Debug(@"BackBlazeClient.DoUploadFile. Session: {0} Method: Uploading as single file", sessionId);

					B2GetUploadUrlResponseData uploadUrlData = null;
					B2GetFileInfoResponseData uploadData = null;
					long transferred = 0;
					EventHandler<RangeTransferredEventArgs> onRangeUploaded = delegate (object sender, RangeTransferredEventArgs eventData)
					{
						transferred += eventData.BufferCount;
						ProgressCallbackProxy(eventData.BufferCount);
					};
					int attemptNumber = 1;
					// Each attempt asks for a fresh upload URL before sending the file.
					while (uploadData == null)
					{
						Log.Debug(@"BackBlazeClient.DoUploadFile. Session: {0} Attempt: {1} Start", sessionId, attemptNumber);
						// This call is outside the try below, so its failures are not retried by
						// this loop.
						using (Task<B2Response<B2GetUploadUrlResponseData>> task = this.ExecuteAsync<B2GetUploadUrlResponseData>(new B2GetUploadUrlRequest(bucketId), token))
						{
							uploadUrlData = task.Result.Data;
						}
						Log.Debug(@"BackBlazeClient.DoUploadFile. Session: {0} Attempt: {1} UploadUrl: ""{2}""", sessionId, attemptNumber, uploadUrlData.UploadUrl);

						var uploadFileRequest = new B2UploadFileRequest(stream, uploadUrlData, fullFileName)
						{
							ModifiedTime = fileInfo.LastWriteTimeUtc,
							CreatedTime = fileInfo.CreationTimeUtc,
						};
						if (progressCallback != null)
						{
							// Attached per attempt and removed in finally, whatever the outcome.
							uploadFileRequest.OnRangeUploaded += onRangeUploaded;
						}
						try
						{
							using (var task = this.ExecuteAsync<B2GetFileInfoResponseData>(uploadFileRequest, token))
							{
								uploadData = task.Result.Data;
							}
							Log.Debug(@"BackBlazeClient.DoUploadFile. Session: {0} Attempt: {1} Success", sessionId, attemptNumber);
						}
						catch (Exception exception)
						{
							Exception checkedException = (exception as AggregateException)?.Flatten().InnerExceptions.FirstOrDefault() ?? exception;
							Log.Debug(@"BackBlazeClient.DoUploadFile. Session: {0} Attempt: {1} Failed (Exception: {2} Message: {3})", sessionId, attemptNumber, checkedException.GetType().Name, checkedException.Message);
							// On a retry, IsRetryAfterException has already slept and moved
							// attemptNumber on.
							if (!IsRetryAfterException(checkedException, ref attemptNumber))
								throw;

							// Takes back the progress reported during the failed attempt.
							ProgressCallbackProxy(-transferred);
						}
						finally
						{
							if (progressCallback != null)
							{
								uploadFileRequest.OnRangeUploaded -= onRangeUploaded;
							}
						}
					}
					result = new B2FileData(uploadData);
				}
				else
				{
					Log.Debug(@"BackBlazeClient.DoUploadFile. Session: {0} Method: Uploading as large file", sessionId);
					// The whole-file SHA1 is computed first and sent with the start request.
					string fileCheckSumm = GetCheckSumm(stream, token);
					Log.Trace(@"BackBlazeClient.DoUploadFile. Session: {0} CheckSumm: ""{1}""", sessionId, fileCheckSumm);

					B2StartLargeFileRequest startRequest = new B2StartLargeFileRequest(bucketId, fullFileName)
					{
						ModifiedTime = fileInfo.LastWriteTimeUtc,
						CreatedTime = fileInfo.CreationTimeUtc,
						ContentSha1 = fileCheckSumm,
					};
					B2GetFileInfoResponseData uploadData = null;
					using (Task<B2Response<B2GetFileInfoResponseData>> task = this.ExecuteAsync<B2GetFileInfoResponseData>(startRequest, token))
					{
						uploadData = task.Result.Data;
					}
					Log.Debug(@"BackBlazeClient.DoUploadFile. Session: {0} StartLargeFile FileId: ""{1}""", sessionId, uploadData.FileId);

					// Keeps the part count within the limit. If splitting at minimumPartSize would
					// give MaxLargeFilePartsCount or more parts, each part grows to 1 + length /
					// MaxLargeFilePartsCount; it never falls below AbsoluteMinimumPartSize.
					long onePartSize = fileLength / minimumPartSize > ServiceDefs.Const.MaxLargeFilePartsCount - 1 ? 1 + fileLength / ServiceDefs.Const.MaxLargeFilePartsCount : minimumPartSize;
					if (onePartSize < AbsoluteMinimumPartSize)
						onePartSize = AbsoluteMinimumPartSize;

					// rangeList and partSha1List are parallel lists indexed by part. The SHA1
					// slots start as null and are filled in by onTaskSuccess.
					List<DataRange> rangeList = new List<DataRange>();
					List<string> partSha1List = new List<string>();
					long totalRead = 0;
					while (totalRead < fileLength)
					{
						long curPartLength = Math.Min(onePartSize, fileLength - totalRead);
						DataRange range = new DataRange(totalRead, totalRead + curPartLength - 1);
						rangeList.Add(range);
						partSha1List.Add(null);
						totalRead = range.To + 1;
					}
					Log.Debug(@"BackBlazeClient.DoUploadFile Session: {0} PartsCount: {1}", sessionId, rangeList.Count);

					token.ThrowIfCancellationRequested();

					// Builds the work for one part index and returns null once the index is past
					// the last range. Part numbers are index + 1, so they start at 1.
					Func<int, CancellationToken, Func<string>> getNextTask = (index, cancellationToken) =>
					{
						if (index >= rangeList.Count)
							return null;
						int partNumber = index + 1;
						DataRange range = rangeList[index];
						return () =>
						{
							B2GetUploadPartUrlResponseData uploadPartlUrlData = null;
							B2UploadPartResponseData partResult = null;
							int attemptNumber = 1;
							long transferred = 0;
							EventHandler<RangeTransferredEventArgs> onRangeUploaded = delegate (object sender, RangeTransferredEventArgs eventData)
							{
								transferred += eventData.BufferCount;
								ProgressCallbackProxy(eventData.BufferCount);
							};
							// Each part retries as in the single-file upload, with a fresh part
							// URL on every attempt.
							while (partResult == null)
							{
								Log.Debug(@"BackBlazeClient.DoUploadFile. Session: {0} Part {1} Attempt: {2} Start", sessionId, partNumber, attemptNumber);
								// This call is outside the try below, so its failures are not
								// retried by this loop.
								using (Task<B2Response<B2GetUploadPartUrlResponseData>> task = this.ExecuteAsync<B2GetUploadPartUrlResponseData>(new B2GetUploadPartUrlRequest(uploadData.FileId), cancellationToken))
								{
									uploadPartlUrlData = task.Result.Data;
								}
								Log.Debug(@"BackBlazeClient.DoUploadFile. Session: {0} Part {1} Attempt: {2} UploadUrl: ""{3}""", sessionId, partNumber, attemptNumber, uploadPartlUrlData.UploadUrl);

								B2UploadPartRequest request = new B2UploadPartRequest(stream, uploadPartlUrlData, range)
								{
									PartNumber = partNumber,
								};
								if (progressCallback != null)
								{
									request.OnRangeUploaded += onRangeUploaded;
								}
								try
								{
									using (var task = this.ExecuteAsync<B2UploadPartResponseData>(request, cancellationToken))
									{
										partResult = task.Result.Data;
									}
									Log.Debug(@"BackBlazeClient.DoUploadFile. Session: {0} Part {1} Attempt: {2} Success", sessionId, partNumber, attemptNumber);
								}
								catch (Exception exception)
								{
									Exception checkedException = (exception as AggregateException)?.Flatten().InnerExceptions.FirstOrDefault() ?? exception;
									Log.Debug(@"BackBlazeClient.DoUploadFile. Session: {0} Part {1} Attempt: {2} Failed (Exception: {3} Message: {4})", sessionId, partNumber, attemptNumber, checkedException.GetType().Name, checkedException.Message);
									if (!IsRetryAfterException(checkedException, ref attemptNumber))
										throw;

									ProgressCallbackProxy(-transferred);
								}
								finally
								{
									if (progressCallback != null)
									{
										request.OnRangeUploaded -= onRangeUploaded;
									}
								}
							}
							// The part's SHA1 as reported by the service, not one computed here.
							return partResult.ContentSha1;
						};
					};
					// Stores each SHA1 at the part's own index, so the list stays in part order
					// whatever order the parts finish in.
					Action<int, string> onTaskSuccess = (index, sha1) =>
					{
						partSha1List[index] = sha1;
					};

					// The queue receives the caller's token and MaxParallelTransferringThreads as
					// its constructor arguments.
					using (TaskQueue<string> tasksQueue = new TaskQueue<string>(token, ServiceDefs.Const.MaxParallelTransferringThreads))
					{
						tasksQueue.OnGetNextTask = getNextTask;
						tasksQueue.OnTaskSuccess = onTaskSuccess;

						try
						{
							tasksQueue.Wait();

							Log.Debug(@"BackBlazeClient.DoUploadFile. Session: {0} FinishLargeFile", sessionId);
							// Finishing needs the SHA1 of every part, in part-number order.
							B2FinishLargeFileRequest finishRequest = new B2FinishLargeFileRequest(uploadData.FileId)
							{
								PartSha1Array = partSha1List,
							};
							using (var task = this.ExecuteAsync<B2GetFileInfoResponseData>(finishRequest, token))
							{
								result = new B2FileData(task.Result.Data);
							}
						}
						catch
						{
							// Any failure, including cancellation, cancels the large file without
							// a token, since the caller's token may already be cancelled. Errors
							// from the cancel are ignored, and the original exception is rethrown.
							try
							{
								Log.Debug(@"BackBlazeClient.DoUploadFile. Session: {0} CancelLargeFile", sessionId);
								using (var task = this.ExecuteAsync<B2CancelLargeFileResponseData>(new B2CancelLargeFileRequest(uploadData.FileId)))
								{
									//token may be cancelled already
									task.Wait();
								}
							}
							catch
							{
							}
							throw;
						}
					}
				}
			}
			Log.Debug(@"BackBlazeClient.DoUploadFile. Session: {0} Returns: FileId: ""{1}""; FileName: ""{2}""", sessionId, result.FileId, result.FileName);
			return result;
		}

		/// <summary>
		/// Running byte count shared by parallel transfers. The instance is also used as the lock
		/// object that guards it.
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
