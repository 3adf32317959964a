/*
 * Builds the POST body for listing buckets, optionally filtered by bucket type. The base class
 * serializes it as JSON and fills AccountId from the client before sending.
 */
using Net.Tortevik.Client.BackBlaze.Business.Model;
using NLog;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using RestSharp;
using RestSharp.Serializers;
using NLog.LayoutRenderers;

namespace Net.Tortevik.Client.BackBlaze.Business.Interaction
{
	[DataContract]
	public class B2ListBucketsRequest : B2RequestBase<B2ListBucketsResponseData>
	{
		private List<string> _bucketTypes;
		
		public B2ListBucketsRequest() : base("/b2api/v1/b2_list_buckets", Method.POST) { }

		public B2ListBucketsRequest(IEnumerable<string> bucketTypes) : this()
		{
			// A null or empty sequence leaves the field unset, and duplicates are removed, so
			// ("a", "a", "b") becomes ["a", "b"].
			if (bucketTypes != null && bucketTypes.Any())
			{
				_bucketTypes = bucketTypes.Distinct().ToList();
			}
		}

		public B2ListBucketsRequest(params string[] bucketTypes) : this()
		{
			if (bucketTypes != null && bucketTypes.Any())
			{
				_bucketTypes = bucketTypes.Distinct().ToList();
			}
		}

		/// <summary>
		/// The base DoExecute finds this property by name through reflection and writes the
		/// client's account id into it.
		/// </summary>
		[DataMember(Name = "accountId")]
		public string AccountId { get; protected set; }

		[DataMember(Name = "bucketTypes")]
		public List<string> BucketTypes {
			// The getter creates an empty list on first read, so serialization writes an empty
			// array rather than null.
			get { return _bucketTypes ?? (_bucketTypes = new List<string>()); }
			set { _bucketTypes = value; }
		}
	}
}
