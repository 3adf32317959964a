/*
 * Uploads one part of a large file. Range selects the slice of the shared stream, and PartNumber
 * is sent as a header.
 */
using System;
using System.IO;
using Net.Tortevik.Client.BackBlaze.Business.Model;
using Net.Tortevik.Client.BackBlaze.Business.Defs;
using Net.Tortevik.Client.Common.Model;

using static Net.Tortevik.Client.BackBlaze.Business.Defs.ServiceDefs;

namespace Net.Tortevik.Client.BackBlaze.Business.Interaction
{
	public class B2UploadPartRequest : B2UploadBaseRequest<B2UploadPartResponseData>
	{
		public B2UploadPartRequest(Stream stream) : base(stream) { }

		public B2UploadPartRequest(Stream stream, B2GetUploadPartUrlResponseData uploadData) : this(stream)
		{
			UploadUrl = uploadData.UploadUrl;
			UploadAuthorizationToken = uploadData.AuthorizationToken;
		}

		public B2UploadPartRequest(Stream stream, B2GetUploadPartUrlResponseData uploadData, DataRange range) : this(stream, uploadData)
		{
			Range = range;
		}

		public int PartNumber { get; set; }

		public DataRange Range
		{
			get { return _range; }
			// Assigning null resets the range to one built from the whole stream.
			set { _range = value ?? new DataRange(_stream); }
		}

		protected override System.Net.Http.HttpRequestMessage GetHttpRequest(BackBlazeClient client)
		{
			var request = base.GetHttpRequest(client); 
			// Sends 0 unless PartNumber has been set.
			request.Headers.Add(ServiceDefs.Header.PartNumber,  PartNumber.ToString());
			return request;
		}
	}
}
