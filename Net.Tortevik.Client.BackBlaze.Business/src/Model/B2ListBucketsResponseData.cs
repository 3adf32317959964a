/*
 * List-buckets reply that wraps the bucket entries together with the inherited error fields.
 */
using System.Collections.Generic;

using System.Runtime.Serialization;

namespace Net.Tortevik.Client.BackBlaze.Business.Model
{
    [DataContract]
    public class B2ListBucketsResponseData : B2ErrorData
    {
        [DataMember(Name = "buckets")]
        public List<B2BucketData> Buckets { get; set; }
    }
}
