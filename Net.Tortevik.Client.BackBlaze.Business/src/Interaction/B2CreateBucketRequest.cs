/*
 * Builds the JSON body for the create-bucket call. The constructor fixes the endpoint path and the
 * POST method on the base request. The data-member properties carry the bucket name and type, plus
 * an optional info map and optional rule lists. The Add helpers create their collection on first
 * use, so callers can add entries without setting anything up first. The Clear helpers put an
 * empty collection in place rather than null.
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
    public class B2CreateBucketRequest : B2RequestBase<B2CreateBucketResponseData>
    {
        public B2CreateBucketRequest() : base("/b2api/v1/b2_create_bucket", Method.POST) { }

        /// <summary>
        /// Sets the name and type after the parameterless constructor has registered the endpoint
        /// and method.
        /// </summary>
        public B2CreateBucketRequest(string bucketName, string bucketType) : this()
        {
            BucketName = bucketName;
            BucketType = bucketType;
        }

        [DataMember(Name = "accountId")]
        public string AccountId { get; protected set; }

        [DataMember(Name = "bucketName")]
        public string BucketName { get; set; }

        [DataMember(Name = "bucketType")]
        public string BucketType { get; set; }

        /// <summary>
        /// With EmitDefaultValue = false, a null map is left out of the contract. After
        /// ClearBucketInfos it is an empty map and is still written.
        /// </summary>
        [DataMember(Name = "bucketInfo", EmitDefaultValue = false)]
        public Dictionary<string, string> BucketInfo { get; set; }

        [DataMember(Name = "corsRules", EmitDefaultValue = false)]
        public List<B2CorsRuleData> CorsRules { get; set; }

        [DataMember(Name = "lifecycleRules", EmitDefaultValue = false)]
        public List<B2LifecycleRuleData> LifecycleRules { get; set; }

        /// <summary>
        /// A name that is already present has its value replaced rather than causing an error,
        /// because the indexer is used instead of Add.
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
