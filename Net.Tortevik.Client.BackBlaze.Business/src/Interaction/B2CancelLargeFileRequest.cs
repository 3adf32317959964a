/*
 * Request for the b2_cancel_large_file call, sent as POST, with only fileId marked for
 * serialization.
 */
using System.Runtime.Serialization;
using RestSharp;
using Net.Tortevik.Client.BackBlaze.Business.Model;

namespace Net.Tortevik.Client.BackBlaze.Business.Interaction
{
    [DataContract]
    public class B2CancelLargeFileRequest : B2RequestBase<B2CancelLargeFileResponseData>
    {
        public B2CancelLargeFileRequest() : base("/b2api/v1/b2_cancel_large_file", Method.POST)
        { }
        /// <summary>
        /// Chains to the parameterless constructor so the path and method are set first.
        /// </summary>
        public B2CancelLargeFileRequest(string fileId) : this()
        {
            FileId = fileId;
        }

        [DataMember(Name = "fileId")]
        public string FileId { get; set; }
    }

}
