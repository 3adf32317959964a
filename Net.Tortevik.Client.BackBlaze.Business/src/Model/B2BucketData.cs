/*
 * Data contract for one bucket entry, which B2ListBucketsResponseData holds as a list, with each
 * property mapped to a JSON name. Unlike the create-bucket reply it does not derive from
 * B2ErrorData, so it carries no status or error fields.
 */
using System.Collections.Generic;

using System.Runtime.Serialization;
using Net.Tortevik.Client.BackBlaze.Business.Defs;

namespace Net.Tortevik.Client.BackBlaze.Business.Model
{
    [DataContract]
    public class B2BucketData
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

        /// <summary>
        /// No empty default is created here, unlike the lists in B2CorsRuleData.
        /// </summary>
        [DataMember(Name = "bucketInfo")]
        public Dictionary<string, string> BucketInfo { get; set; }

        [DataMember(Name = "corsRules")]
        public List<B2CorsRuleData> CorsRules { get; set; }

        [DataMember(Name = "lifecycleRules")]
        public List<B2LifecycleRuleData> LifecycleRules { get; set; }

    }
}
