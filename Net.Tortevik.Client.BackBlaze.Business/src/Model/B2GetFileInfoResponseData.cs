/*
 * Data contract for the get-file-info reply. It holds the file base fields plus the account and
 * bucket ids, size, type, SHA-1, custom info, action and upload time. It implements the checksum,
 * time and minimal-info interfaces, and B2FileData has a constructor that turns it into a listing
 * entry.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Net.Tortevik.Client.Common.Model;

namespace Net.Tortevik.Client.BackBlaze.Business.Model
{
    [DataContract]
    public class B2GetFileInfoResponseData : B2FileBaseResponseData, IB2CheckSummInfo, IB2FileTimeInfo, IB2FileMinInfo
    {
        [DataMember(Name = "accountId")]
        public string AccountId { get; set; }

        [DataMember(Name = "bucketId")]
        public string BucketId { get; set; }

        [DataMember(Name = "contentLength")]
        public long ContentLength { get; set; }

        [DataMember(Name = "contentType")]
        public string ContentType { get; set; }

        [DataMember(Name = "contentSha1")]
        public string ContentSha1 { get; set; }

        [DataMember(Name = "fileInfo")]
        public Dictionary<string, string> FileInfo { get; set; }

        [DataMember(Name = "action")]
        public string Action { get; set; }

        [DataMember(Name = "uploadTimestamp")]
        public long UploadTimestamp { get; set; }

        /// <summary>
        /// Derived from UploadTimestamp in epoch milliseconds; for example, 1000 reads as one
        /// second after the Unix epoch in UTC.
        /// </summary>
        [IgnoreDataMember]
        public DateTime UploadedAt { get => IB2FileTimeInfoExtension.GetUploadedAt(this); set => IB2FileTimeInfoExtension.SetUploadedAt(this, value); }


        [IgnoreDataMember]
        public long Length => ContentLength;
        
        #region Implementation of IB2CheckSumInfo
        /// <summary>
        /// Exposes FileInfo as IDictionary for the checksum helper.
        /// </summary>
        [IgnoreDataMember]
        IDictionary<string, string> IB2CheckSummInfo.FileInfo => FileInfo;

        #endregion
    }
}
