/*
 * Reply to hiding a file. It adds the action string and upload timestamp to the file base, and
 * maps the timestamp to a UTC DateTime through IB2FileTimeInfo.
 */
using System;

using System.Runtime.Serialization;
using Net.Tortevik.Client.BackBlaze.Business.Defs;
using Net.Tortevik.Client.Common.Model;

namespace Net.Tortevik.Client.BackBlaze.Business.Model
{
    [DataContract]
    public class B2HideFileResponseData : B2FileBaseResponseData, IB2FileTimeInfo
    {
        [DataMember(Name = "action")]
        public string Action { get; set; }

        [DataMember(Name = "uploadTimestamp")]
        public long UploadTimestamp { get; set; }

        [IgnoreDataMember]
        public DateTime UploadedAt { get => IB2FileTimeInfoExtension.GetUploadedAt(this); set => IB2FileTimeInfoExtension.SetUploadedAt(this, value); }
    }
}
