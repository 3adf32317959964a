/*
 * Asks for an upload URL for a bucket with a POST whose only body field is bucketId, and reads the
 * reply as upload URL data.
 */
using System.Runtime.Serialization;
using Net.Tortevik.Client.BackBlaze.Business.Defs;
using Net.Tortevik.Client.BackBlaze.Business.Model;
using RestSharp;

namespace Net.Tortevik.Client.BackBlaze.Business.Interaction
{
    [DataContract]
    public class B2GetUploadUrlRequest : B2RequestBase<B2GetUploadUrlResponseData>
    {
        public B2GetUploadUrlRequest() : base("/b2api/v1/b2_get_upload_url", Method.POST)
        {
        }

        public B2GetUploadUrlRequest(string bucketId) : this()
        {
            BucketId = bucketId;
        }

        [DataMember(Name = "bucketId")]
        public string BucketId { get; set; }

    }
}
