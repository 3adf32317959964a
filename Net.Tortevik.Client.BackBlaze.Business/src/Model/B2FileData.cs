/*
 * Data contract for one file entry in a listing, which B2ListFileNamesResponseData holds as a
 * list. A second constructor builds the same shape from a get-file-info reply. Besides the
 * serialized fields, it exposes the upload time as a DateTime, the length, and whether Action
 * marks a file or a folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Net.Tortevik.Client.BackBlaze.Business.Defs;

namespace Net.Tortevik.Client.BackBlaze.Business.Model
{
    [DataContract]
    public class B2FileData : IB2CheckSummInfo, IB2FileTimeInfo, IB2FileMinInfo
    {
        public B2FileData()
        { }
        /// <summary>
        /// Copies each field. FileInfo goes into a new dictionary, so later edits to one object do
        /// not reach the other, and it stays null when the source has none. AccountId is not
        /// carried over.
        /// </summary>
        public B2FileData(B2GetFileInfoResponseData data) : this()
        {
            BucketId = data.BucketId;
            FileId = data.FileId;
            FileName = data.FileName;
            ContentLength = data.ContentLength;
            ContentType = data.ContentType;
            ContentSha1 = data.ContentSha1;
            Action = data.Action;
            UploadTimestamp = data.UploadTimestamp; 
            FileInfo = data.FileInfo?.ToDictionary(p=>p.Key, p=>p.Value);
        }

        [DataMember(Name = "bucketId")]
        public string BucketId { get; set; } 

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

        [DataMember(Name = "action")]
        public string Action { get; set; }

        [DataMember(Name = "uploadTimestamp")]
        public long UploadTimestamp { get; set; }

        [IgnoreDataMember]
        public DateTime UploadedAt { get => IB2FileTimeInfoExtension.GetUploadedAt(this); set=> IB2FileTimeInfoExtension.SetUploadedAt(this, value); }

        [IgnoreDataMember]
        public long Length => ContentLength;

        /// <summary>
        /// Compared with the ServiceDefs constants ignoring case, so an action in different case
        /// still matches.
        /// </summary>
        [IgnoreDataMember]
        public bool IsFolder => string.Equals(Action, ServiceDefs.BucketItemType.Folder, StringComparison.InvariantCultureIgnoreCase);
        [IgnoreDataMember]
        public bool IsFile => string.Equals(Action, ServiceDefs.BucketItemType.File, StringComparison.InvariantCultureIgnoreCase);

        #region Implementation of IB2CheckSumInfo
        [IgnoreDataMember]
        IDictionary<string, string> IB2CheckSummInfo.FileInfo => FileInfo;
        #endregion
    }
}
