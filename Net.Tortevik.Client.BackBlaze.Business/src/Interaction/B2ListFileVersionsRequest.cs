/*
 * Describes the POST body for listing file versions in a bucket, with paging, prefix and delimiter
 * fields. The base class serializes it and sends it.
 */
using Net.Tortevik.Client.BackBlaze.Business.Model;
using System.Runtime.Serialization;
using RestSharp;

namespace Net.Tortevik.Client.BackBlaze.Business.Interaction
{
	[DataContract]
	public class B2ListFileVersionsRequest : B2RequestBase<B2ListFileVersionsResponseData>
	{
		public B2ListFileVersionsRequest() : base("/b2api/v1/b2_list_file_versions", Method.POST) { }

		public B2ListFileVersionsRequest(string bucketId) : this()
		{
			BucketId = bucketId;
		}

		[DataMember(Name = "bucketId")]
		public string BucketId { get; set; }

		[DataMember(Name = "startFileName")] 
		public string StartFileName { get; set; } = null;

		[DataMember(Name = "startFileId")] 
		public string StartFileId { get; set; } = null;

		/// <summary>
		/// Every member has a DataMember without EmitDefaultValue, so an unset count goes out as 0
		/// and the unset strings go out as null.
		/// </summary>
		[DataMember(Name = "maxFileCount")] 
		public ushort MaxFileCount { get; set; }

		[DataMember(Name = "prefix")]
		public string Prefix { get; set; } = null;

		[DataMember(Name = "delimiter")]
		public string Delimiter { get; set; } = null;
	}
}
