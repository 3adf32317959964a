/*
 * Requests metadata for one file by id with a POST to the file-info endpoint. The only body field
 * is fileId, and the reply is read as file info data.
 */
using System.Runtime.Serialization;
using Net.Tortevik.Client.BackBlaze.Business.Defs;
using Net.Tortevik.Client.BackBlaze.Business.Model;
using RestSharp;

namespace Net.Tortevik.Client.BackBlaze.Business.Interaction
{
    [DataContract]
    public class B2GetFileInfoRequest : B2RequestBase<B2GetFileInfoResponseData>
    {
        public B2GetFileInfoRequest() : base("/b2api/v1/b2_get_file_info", Method.POST) { }

        public B2GetFileInfoRequest(string fileId) : this()
        {
            FileId = fileId;
        }

        [DataMember(Name = "fileId")]
        public string FileId { get; set; }
    }
}
