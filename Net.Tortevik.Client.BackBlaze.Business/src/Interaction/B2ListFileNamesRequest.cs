/*
 * Lists file names in a bucket with a POST that takes an optional start name, count, prefix and
 * delimiter. It then sets the bucket id on each entry that comes back.
 */
using System.Runtime.Serialization;
using System.Threading;
using Net.Tortevik.Client.BackBlaze.Business.Defs;
using Net.Tortevik.Client.BackBlaze.Business.Model;
using RestSharp;

namespace Net.Tortevik.Client.BackBlaze.Business.Interaction
{
    [DataContract]
    public class B2ListFileNamesRequest : B2RequestBase<B2ListFileNamesResponseData>
    {
        public B2ListFileNamesRequest() : base("/b2api/v1/b2_list_file_names", Method.POST) { }

        public B2ListFileNamesRequest(string bucketId) : this()
        {
            BucketId = bucketId;
        }

        [DataMember(Name = "bucketId")]
        public string BucketId { get; set; }

        [DataMember(Name = "startFileName")]
        public string StartFileName { get; set; }

        /// <summary>
        /// A ushort limits the count to 0..65535; when left unset it is 0.
        /// </summary>
        [DataMember(Name = "maxFileCount")]
        public ushort MaxFileCount { get; set; }

        [DataMember(Name = "prefix")]
        public string Prefix { get; set; }

        [DataMember(Name = "delimiter")]
        public string Delimiter { get; set; }

        /// <summary>
        /// Runs the base request, then sets each returned file's BucketId from this request. The
        /// null-conditional calls pass a null result or a null file list through unchanged.
        /// </summary>
        protected override B2ListFileNamesResponseData DoExecute(BackBlazeClient client, CancellationToken token)
        {
            var result = base.DoExecute(client, token);
            result?.Files?.ForEach(p => p.BucketId = BucketId);
            return result;
        }
    }
}
