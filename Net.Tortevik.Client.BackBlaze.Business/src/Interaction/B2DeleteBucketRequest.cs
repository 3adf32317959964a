/*
 * Carries one bucket id to the delete-bucket endpoint as a POST, and reads the reply into the same
 * data type that bucket creation uses.
 */
using System.Runtime.Serialization;
using Net.Tortevik.Client.BackBlaze.Business.Defs;
using Net.Tortevik.Client.BackBlaze.Business.Model;
using RestSharp;

namespace Net.Tortevik.Client.BackBlaze.Business.Interaction
{
    [DataContract]
    public class B2DeleteBucketRequest : B2RequestBase<B2CreateBucketResponseData>
    {
        public B2DeleteBucketRequest() : base("/b2api/v1/b2_delete_bucket", Method.POST) { }

        public B2DeleteBucketRequest(string bucketId) : this()
        {
            BucketId = bucketId;
        }

        /// <summary>
        /// The protected setter means callers cannot assign the account id; only this class or its
        /// subclasses can.
        /// </summary>
        [DataMember(Name = "accountId")]
        public string AccountId { get; protected set; }

        [DataMember(Name = "bucketId")]
        public string BucketId { get; set; }
    }
}
