/*
 * Uploads a byte range of a shared stream with HttpClient instead of RestSharp. Nothing is sent
 * until UploadUrl supplies the target, because the base receives an empty URL. When ContentSha1 is
 * blank, the SHA1 reader hashes the data as it streams and appends the hex digest after it. Each
 * data chunk read raises OnRangeUploaded. The JSON reply is deserialized and checked for service
 * errors before the HTTP status is checked.
 */
using System;
using System.Collections.Generic;
using Net.Tortevik.Client.BackBlaze.Business.Model;
using Net.Tortevik.Client.Common.Business;
using Net.Tortevik.Client.Common.Model;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using Net.Tortevik.Client.Common.Serialization;
using RestSharp;
using Net.Tortevik.Client.BackBlaze.Business.Defs;

namespace Net.Tortevik.Client.BackBlaze.Business.Interaction
{
	public abstract class B2UploadBaseRequest<TResponseData> : B2RequestBase<TResponseData> where TResponseData : B2ErrorData, new()
	{
		protected Stream _stream;
		protected DataRange _range;
		protected string _contentType;

		protected B2UploadBaseRequest(Stream stream) : base(string.Empty)
		{
			_stream = stream;
			_range  = new DataRange(_stream);
			_contentType = "application/octet-stream";
		}

		public string UploadAuthorizationToken { get; set; }

		public string UploadUrl
		{
			// UploadUrl shares its storage with the base RequestUrl.
			get { return _requestUrl; }
			set { _requestUrl = value; }
		}

		public string ContentSha1 { get; set; }

		protected virtual HttpRequestMessage GetHttpRequest(BackBlazeClient client)
		{
			var request = new HttpRequestMessage(HttpMethod.Post, UploadUrl)
			{
				Headers = {ConnectionClose = true}
			};
			return request;
		}

		protected override TResponseData DoExecute(BackBlazeClient client, CancellationToken token)
		{
			// это не копия потка!!! это копия с координатами потока
			DataRange range = _range?.Clone() ?? new DataRange(_stream);  

			// A blank or whitespace ContentSha1 switches hashing on during the upload.
			bool streamHasNoHash = string.IsNullOrWhiteSpace(ContentSha1);
			Log.Trace("{0}. Begin. Range: \"{1}\"; CalcHashOnTheFly: \"{2}\"; UploadUrl: \"{3}\".", nameof(DoExecute), range, streamHasNoHash, UploadUrl);
			
			TResponseData result = default(TResponseData);
			using (Stream str = streamHasNoHash
				? (Stream)new StreamRangeReaderWithSHA1(_stream, range, (position, buffer, offset, count) => RaiseEvents(range, position, buffer, offset, count))
				: new StreamRangeReader(_stream, range, (position, buffer, offset, count) => RaiseEvents(range, position, buffer, offset, count))
			)
			using (HttpClient httpClient = new HttpClient())
			using (var requestMessage = GetHttpRequest(client))
			{
				// With the SHA1 reader, Length already includes the 40 digest bytes, so
				// Content-Length covers both the data and the trailing hash.
				var size      = str.Length;
				string sizeTxt = size.ToString();
				// The copy buffer is clamped between 1 byte and 1 MiB. A 500-byte body gets a
				// 500-byte buffer, a 5 MB body gets 1048576 bytes, and an empty body gets 1 byte.
				using (StreamContent content = new StreamContent(str, (int)Math.Max(1, Math.Min(1048576, size))))
				{
					httpClient.Timeout = ServiceDefs.GetTransferringTimeout(size);
					Log.Trace("{0}. ContentType: {1} ContentLength: {2} TimeOut: {3}", nameof(DoExecute), _contentType, size, httpClient.Timeout);
					
					requestMessage.Content = content;
					content.Headers.Add("Content-Type", _contentType);
					content.Headers.Add("Content-Length", sizeTxt);
					// TryAddWithoutValidation passes the token as given, without header-format
					// parsing.
					if (!requestMessage.Headers.TryAddWithoutValidation("Authorization", UploadAuthorizationToken))
						throw new Exception("Can't add Authorization header");

					requestMessage.Headers.Add(ServiceDefs.Header.ContentSha1, streamHasNoHash ? "hex_digits_at_end" : ContentSha1);

					try
					{
						using (Task<HttpResponseMessage> task = httpClient.SendAsync(requestMessage, token))
						using (HttpResponseMessage response = task.GetAwaiter().GetResult())
						{
							Log.Trace("{0}. Response.StatusCode: {1}", nameof(DoExecute), response.StatusCode);
							using (Task<Stream> task2 = response.Content.ReadAsStreamAsync())
							using (Stream stream = task2.Result)
							{
								// The body is read as TResponseData for both success and failure,
								// because the response type also carries the error fields.
								result = new DataContractJsonSerializer(typeof(TResponseData)).ReadObject(stream) as TResponseData;
							}
							Log.Trace("{0}. Response.ErrorData: {1}", nameof(DoExecute), result == null ? null : GetJsonSerializer().Serialize(new B2ErrorData(result)));
							// Flattens the headers into one key/value pair per value.
							var headers = response.Headers.SelectMany(p => p.Value.Select(v => new KeyValuePair<string, object>(p.Key, v))).ToList();
							// Service error details are examined first, and only then does
							// EnsureSuccessStatusCode raise the generic HTTP failure.
							BackBlazeClient.CheckResponseError(result, headers);
							response.EnsureSuccessStatusCode();
						}
					}
					catch (TaskCanceledException ex)
					{
						// Both the HttpClient timeout and a cancellation through token arrive here
						// as TaskCanceledException, and both become a TimeoutException.
						throw new TimeoutException("HttpClient Timeout", ex);
					}
				}
			}
			Log.Trace("{0}. End", nameof(DoExecute));
			return result;
		}

		/// <summary>
		/// Raised once for each read that returns file data, with the bounds of the range and the
		/// position in it.
		/// </summary>
		public event EventHandler<RangeTransferredEventArgs> OnRangeUploaded;

		private void RaiseEvents(DataRange range, long position, byte[] buffer, int offset, int count)
		{
			OnRangeUploaded?.Invoke(this, new RangeTransferredEventArgs(range.From, range.To, position, buffer, offset, count));
		}
	}
}
