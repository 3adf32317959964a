/*
 * Asks for an upload URL for the parts of one large file, identified by its file id. It is sent as
 * a POST with fileId as its only body field.
 */
using System.Runtime.Serialization;
using Net.Tortevik.Client.BackBlaze.Business.Defs;
using Net.Tortevik.Client.BackBlaze.Business.Model;
using RestSharp;

namespace Net.Tortevik.Client.BackBlaze.Business.Interaction
{
    [DataContract]
    public class B2GetUploadPartUrlRequest : B2RequestBase<B2GetUploadPartUrlResponseData>
    {
        public B2GetUploadPartUrlRequest() : base("/b2api/v1/b2_get_upload_part_url", Method.POST)
        {
        }

        public B2GetUploadPartUrlRequest(string fileId) : this()
        {
            FileId = fileId;
        }

        [DataMember(Name = "fileId")]
        public string FileId { get; set; }
    }
}
