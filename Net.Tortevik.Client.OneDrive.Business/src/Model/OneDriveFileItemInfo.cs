/*
 * Common fields of a drive item, shared by files and folders and mapped from snake_case JSON names
 * through DataMember; Id and the error members are inherited from OneDriveEntityInfo.
 */
using System;
using System.Runtime.Serialization;
using Net.Tortevik.Client.Common.Model;

namespace Net.Tortevik.Client.OneDrive.Business.Model
{
    [DataContract]
    public class OneDriveFileItemInfo : OneDriveEntityInfo
    {
        [DataMember(Name = @"name")]
        public string Name { get; set; }

        [DataMember(Name = @"from")]
        public OneDriveUserShortInfo From { get; set; }

        [DataMember(Name = @"description")]
        public string Description { get; set; }

        [DataMember(Name = @"parent_id")]
        public string ParentId { get; set; }

        [DataMember(Name = @"upload_location")]
        public string UploadLocation { get; set; }

        [DataMember(Name = @"is_embeddable")]
        public bool IsEmbeddable { get; set; }

        [DataMember(Name = @"type")]
        public string Type { get; set; }

        [DataMember(Name = @"created_time")]
        public DateTime CreatedTime { get; set; }

        [DataMember(Name = @"updated_time")]
        public DateTime UpdatedTime { get; set; }

        [DataMember(Name = @"client_updated_time")]
        public DateTime ClientUpdatedTime { get; set; }

        [DataMember(Name = @"link")]
        public string Link { get; set; }

        [DataMember(Name = @"sort_by")]
        public string SortBy { get; set; }

        [DataMember(Name = @"shared_with")]
        public OneDriveSharedInfo SharedWith { get; set; }

        /// <summary>
        /// Nullable so that an absent size can be told apart from zero; the download request turns
        /// null into 0 with GetValueOrDefault.
        /// </summary>
        [DataMember(Name = @"size")]
        public long? Size { get; set; }

    }
}
