/*
 * Data contract for the create-bucket reply. It has the same bucket fields as B2BucketData but
 * derives from B2ErrorData, so status, code and message fit in the same object.
 * B2UpdateBucketResponseData reuses it unchanged.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Net.Tortevik.Client.BackBlaze.Business.Model
{
    [DataContract]
    public class B2CreateBucketResponseData : B2ErrorData
    {
        [DataMember(Name = "accountId")]
        public string AccountId { get; set; }

        [DataMember(Name = "bucketId")]
        public string BucketId { get; set; }

        [DataMember(Name = "bucketName")]
        public string BucketName { get; set; }

        [DataMember(Name = "bucketType")]
        public string BucketType { get; set; }

        [DataMember(Name = "revision")]
        public long Revision { get; set; }

        [DataMember(Name = "bucketInfo")]
        public Dictionary<string, string> BucketInfo { get; set; }

        /// <summary>
        /// Uses the same rule types as B2BucketData.
        /// </summary>
        [DataMember(Name = "corsRules")]
        public List<B2CorsRuleData> CorsRules { get; set; }

        [DataMember(Name = "lifecycleRules")]
        public List<B2LifecycleRuleData> LifecycleRules { get; set; }

    }
}
