/*
 * Builds the update-bucket POST body. The bucket id is fixed at construction, and every other
 * field is optional. Null members marked EmitDefaultValue = false are left out of the contract, so
 * only what the caller sets is sent. The Add helpers create collections on first use. The Clear
 * helpers set empty collections, which are written as empty rather than left out.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Net.Tortevik.Client.BackBlaze.Business.Defs;
using Net.Tortevik.Client.BackBlaze.Business.Model;
using Net.Tortevik.Client.Common.Model;
using RestSharp;

namespace Net.Tortevik.Client.BackBlaze.Business.Interaction
{
    [DataContract]
    public class B2UpdateBucketRequest : B2RequestBase<B2UpdateBucketResponseData>
    {
        public B2UpdateBucketRequest() : base("/b2api/v1/b2_update_bucket", Method.POST) { }

        public B2UpdateBucketRequest(string bucketId) : this()
        {
            BucketId = bucketId;
        }

        [DataMember(Name = "accountId")]
        public string AccountId { get; protected set; }

        /// <summary>
        /// The protected setter means that, from outside the class, the id can only be supplied
        /// through the constructor.
        /// </summary>
        [DataMember(Name = "bucketId")]
        public string BucketId { get; protected set; }

        [DataMember(Name = "bucketType")]
        public string BucketType { get; set; }

        [DataMember(Name = "bucketInfo", EmitDefaultValue = false)]
        public Dictionary<string, string> BucketInfo { get; set; }

        [DataMember(Name = "corsRules", EmitDefaultValue = false)]
        public List<B2CorsRuleData> CorsRules { get; set; }

        [DataMember(Name = "lifecycleRules", EmitDefaultValue = false)]
        public List<B2LifecycleRuleData> LifecycleRules { get; set; }

        /// <summary>
        /// When null, no revision condition is sent; when set, it is sent as ifRevisionIs.
        /// </summary>
        [DataMember(Name = "ifRevisionIs", EmitDefaultValue = false)]
        public long? IfRevisionIs { get; set; }

        /// <summary>
        /// A name that is already present has its value replaced.
        /// </summary>
        public void AddBucketInfo(string name, string value)
        {
            BucketInfo = BucketInfo ?? new Dictionary<string, string>();
            BucketInfo[name] = value;
        }

        public void ClearBucketInfos() => BucketInfo = new Dictionary<string, string>();

        public void AddCorsRule(B2CorsRuleData data)
        {
            CorsRules = CorsRules ?? new List<B2CorsRuleData>();
            CorsRules.Add(data);
        }

        public void ClearCorsRules() => CorsRules = new List<B2CorsRuleData>();

        public void AddLifecicleRule(B2LifecycleRuleData data)
        {
            LifecycleRules = LifecycleRules ?? new List<B2LifecycleRuleData>();
            LifecycleRules.Add(data);
        }

        public void ClearLifecicleRules() => LifecycleRules = new List<B2LifecycleRuleData>();
    }
}
