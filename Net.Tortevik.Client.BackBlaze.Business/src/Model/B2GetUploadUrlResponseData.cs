/*
 * Reply giving the bucket id, the upload URL and the authorization token that goes with that URL.
 */
using System.Runtime.Serialization;

namespace Net.Tortevik.Client.BackBlaze.Business.Model
{
    [DataContract]
    public class B2GetUploadUrlResponseData : B2ErrorData
    {
        [DataMember(Name = "bucketId")]
        public string BucketId { get; set; }

        [DataMember(Name = "uploadUrl")]
        public string UploadUrl { get; set; }

        [DataMember(Name = "authorizationToken")]
        public string AuthorizationToken { get; set; }
    }
}
