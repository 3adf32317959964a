/*
 * Hides a file by name within a bucket through a POST. The constructor takes the bucket id first
 * and the file name second, and both become body fields.
 */
using System.Runtime.Serialization;
using Net.Tortevik.Client.BackBlaze.Business.Defs;
using Net.Tortevik.Client.BackBlaze.Business.Model;
using RestSharp;

namespace Net.Tortevik.Client.BackBlaze.Business.Interaction
{
    [DataContract]
    public class B2HideFileRequest : B2RequestBase<B2HideFileResponseData>
    {
        public B2HideFileRequest() : base("/b2api/v1/b2_hide_file", Method.POST) { }

        public B2HideFileRequest(string bucketId, string fileName) : this()
        {
            FileName = fileName;
            BucketId = bucketId;
        }

        [DataMember(Name = "bucketId")]
        public string BucketId { get; set; }

        [DataMember(Name = "fileName")]
        public string FileName { get; set; }
    }
}
