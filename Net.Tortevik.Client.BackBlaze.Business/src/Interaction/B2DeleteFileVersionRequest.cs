/*
 * Names one file version for the delete-file-version POST by both its file name and its file id.
 * The two-argument constructor takes the name first and then the id, the reverse of the property
 * order.
 */
using System.Runtime.Serialization;
using Net.Tortevik.Client.BackBlaze.Business.Defs;
using Net.Tortevik.Client.BackBlaze.Business.Model;
using RestSharp;

namespace Net.Tortevik.Client.BackBlaze.Business.Interaction
{
    [DataContract]
    public class B2DeleteFileVersionRequest : B2RequestBase<B2DeleteFileVersionResponseData>
    {
        public B2DeleteFileVersionRequest() : base("/b2api/v1/b2_delete_file_version", Method.POST) { }

        public B2DeleteFileVersionRequest(string fileName, string fileId) : this()
        {
            FileName = fileName;
            FileId = fileId;
        }

        [DataMember(Name = "fileId")]
        public string FileId { get; set; }

        [DataMember(Name = "fileName")]
        public string FileName { get; set; }
    }
}
