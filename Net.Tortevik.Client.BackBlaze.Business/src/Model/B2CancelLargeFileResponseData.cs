/*
 * Reply to a large file cancellation: the file id and name from the base class plus the account
 * and bucket ids.
 */
using System.Runtime.Serialization;

namespace Net.Tortevik.Client.BackBlaze.Business.Model
{
    [DataContract]
    public class B2CancelLargeFileResponseData : B2FileBaseResponseData
    {
        [DataMember(Name = "accountId")]
        public string AccountId { get; set; }

        [DataMember(Name = "bucketId")]
        public string BucketId { get; set; }
    }
}
