/*
 * Completes a large-file upload with a POST naming the file id and the list of part SHA-1 values,
 * and reads the reply as file info data.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Net.Tortevik.Client.BackBlaze.Business.Defs;
using Net.Tortevik.Client.BackBlaze.Business.Model;
using RestSharp;

namespace Net.Tortevik.Client.BackBlaze.Business.Interaction
{
    [DataContract]
    public class B2FinishLargeFileRequest : B2RequestBase<B2GetFileInfoResponseData>
    {
        public B2FinishLargeFileRequest() : base("/b2api/v1/b2_finish_large_file", Method.POST)
        {
        }

        public B2FinishLargeFileRequest(string fileId) : this()
        {
            FileId = fileId;
        }

        [DataMember(Name = "fileId")]
        public string FileId { get; set; }

        /// <summary>
        /// Serialized in list order. Both constructors leave it null, so callers assign it
        /// themselves.
        /// </summary>
        [DataMember(Name = "partSha1Array")]
        public List<string> PartSha1Array { get; set; }
    }
}
