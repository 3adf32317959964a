/*
 * Uploads one whole file. It adds the file name and the custom info entries as headers on top of
 * the base upload message. The modified and created times live in FileInfo as strings of
 * milliseconds since the Unix epoch, so setting a time property changes the headers that are sent.
 */
using Net.Tortevik.Client.BackBlaze.Business.Defs;
using Net.Tortevik.Client.BackBlaze.Business.Model;
using Net.Tortevik.Client.Common.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;

namespace Net.Tortevik.Client.BackBlaze.Business.Interaction
{
	public class B2UploadFileRequest : B2UploadBaseRequest<B2GetFileInfoResponseData>
	{
		public B2UploadFileRequest(Stream stream) : base(stream)
		{
			_contentType = ServiceDefs.Const.AutoContentType;
			FileInfo = new Dictionary<string, string>();
		}

		public B2UploadFileRequest(Stream stream, B2GetUploadUrlResponseData uploadData) : this(stream)
		{
			UploadUrl = uploadData.UploadUrl;
			UploadAuthorizationToken = uploadData.AuthorizationToken;
		}

		public B2UploadFileRequest(Stream stream, B2GetUploadUrlResponseData uploadData, string fileName) : this(stream, uploadData)
		{
			FileName = fileName;
		}

		public string FileName { get; set; }

		public string ContentType
		{
			get { return _contentType; }
			set { _contentType = value; }
		}

		public DateTime? ModifiedTime
		{
			get
			{
				string strTime;
				ulong  time;
				// A missing entry, a negative number or non-numeric text yields null.
				if (FileInfo.TryGetValue(ServiceDefs.Header.ModifiedTimeInfo, out strTime) && ulong.TryParse(strTime, out time))
					return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(time);
				return null;
			}
			set
			{
				if (value != null)
				{
					// The value is converted to UTC before subtracting the epoch; 1970-01-01
					// 00:00:02 UTC is stored as "2000". Times before 1970 give a negative string,
					// which the getter reads back as null.
					long time = Convert.ToInt64((value.Value.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds);
					FileInfo[ServiceDefs.Header.ModifiedTimeInfo] = time.ToString();
				}
				else
					FileInfo.Remove(ServiceDefs.Header.ModifiedTimeInfo);
			}
		}

		public DateTime? CreatedTime
		{
			get
			{
				string strTime;
				ulong  time;
				if (FileInfo.TryGetValue(ServiceDefs.Header.CreatedTimeInfo, out strTime) && ulong.TryParse(strTime, out time))
					return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(time);
				return null;
			}
			set
			{
				if (value != null)
				{
					// Uses the same millisecond encoding as ModifiedTime, under the created-time
					// key.
					long time = Convert.ToInt64((value.Value.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds);
					FileInfo[ServiceDefs.Header.CreatedTimeInfo] = time.ToString();
				}
				else
					FileInfo.Remove(ServiceDefs.Header.CreatedTimeInfo);
			}
		}

		public Dictionary<string, string> FileInfo { get; }

		protected override System.Net.Http.HttpRequestMessage GetHttpRequest(BackBlazeClient client)
		{
			var request = base.GetHttpRequest(client); 
			// The file name is percent-escaped, so "a b.txt" is sent as "a%20b.txt".
			request.Headers.Add(ServiceDefs.Header.FileName,  Uri.EscapeDataString(FileName));

			foreach (var fileInfo in FileInfo)
			{
				// The header name is the prefix plus the key, for example
				// X-Bz-Info-src_last_modified_millis; only the value is escaped.
				request.Headers.Add(ServiceDefs.Header.InfoHeaderPrefix + fileInfo.Key, Uri.EscapeDataString(fileInfo.Value));
			}

			return request;
		}
	}
}
