/*
 * Reply to a request for a part-upload target: the large file's id, the URL to send parts to, and
 * the token to use with that URL.
 */
using System.Runtime.Serialization;

namespace Net.Tortevik.Client.BackBlaze.Business.Model
{
    [DataContract]
    public class B2GetUploadPartUrlResponseData : B2ErrorData
    {
        [DataMember(Name = "fileId")]
        public string FileId { get; set; }

        [DataMember(Name = "uploadUrl")]
        public string UploadUrl { get; set; }

        [DataMember(Name = "authorizationToken")]
        public string AuthorizationToken { get; set; }
    }
}
