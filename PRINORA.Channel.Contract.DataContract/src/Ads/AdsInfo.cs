/*
 * Serializable advertisement state: an optional height, content, visibility flag, how often to
 * request it, and when it was last requested in UTC.
 */
#region << Using >>

using System;
using System.Runtime.Serialization;

#endregion

namespace PRINORA.Channel.Contract.DataContract.Ads
{
    [DataContract]
    public class AdsInfo
    {
        [DataMember]
        public int? Height { get; set; }

        [DataMember]
        public string Content { get; set; }

        [DataMember]
        public bool IsVisible { get; set; }

        [DataMember]
        public TimeSpan RequestInterval { get; set; }

        [DataMember]
        public DateTime LastRequestAtUtc { get; set; }
    }
}
