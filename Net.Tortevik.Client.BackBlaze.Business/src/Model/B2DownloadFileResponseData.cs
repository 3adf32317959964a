/*
 * Data contract for a downloaded file's metadata. It implements the checksum, upload-time and
 * minimal-info interfaces so shared helpers can treat it like other file records. UploadedAt and
 * Length are derived views and are not serialized.
 */
using System;
using System.Collections.Generic;

using System.Runtime.Serialization;

namespace Net.Tortevik.Client.BackBlaze.Business.Model
{
    [DataContract]
    public class B2DownloadFileResponseData : B2ErrorData, IB2CheckSummInfo, IB2FileTimeInfo, IB2FileMinInfo
    {
        [DataMember(Name = "fileId")]
        public string FileId { get; set; }

        [DataMember(Name = "fileName")]
        public string FileName { get; set; }

        [DataMember(Name = "contentLength")]
        public long ContentLength { get; set; }

        [DataMember(Name = "contentType")]
        public string ContentType { get; set; }

        [DataMember(Name = "contentSha1")]
        public string ContentSha1 { get; set; }

        [DataMember(Name = "fileInfo")]
        public Dictionary<string, string> FileInfo { get; set; }

        [DataMember(Name = "uploadTimestamp")]
        public long UploadTimestamp { get; set; }

        /// <summary>
        /// Converts UploadTimestamp, in milliseconds since the Unix epoch, to and from a UTC
        /// DateTime; setting this rewrites the timestamp.
        /// </summary>
        [IgnoreDataMember]
        public DateTime UploadedAt { get => IB2FileTimeInfoExtension.GetUploadedAt(this); set => IB2FileTimeInfoExtension.SetUploadedAt(this, value); }

        [IgnoreDataMember]
        public long Length => ContentLength;

        #region Implementation of IB2CheckSumInfo
        /// <summary>
        /// Explicit implementation that exposes the concrete dictionary as IDictionary for
        /// GetCheckSumm.
        /// </summary>
        [IgnoreDataMember]
        IDictionary<string, string> IB2CheckSummInfo.FileInfo => FileInfo;
        #endregion
    }
}
