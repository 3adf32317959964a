/*
 * Extends the entry fields with file metadata: sequence id, etag, creation and modification times,
 * item status and path collection.
 */
using System;
using System.Runtime.Serialization;

namespace Net.Tortevik.Client.Box.Business.Model
{
    [DataContract]
    public class BoxFileInfo : BoxEntriesInfo
    {
        [DataMember(Name = "sequence_id")]
        public string SequenceId { get; set; }

        [DataMember(Name = "etag")]
        public string Etag { get; set; }

        [DataMember(Name = "created_at")]
        public DateTime CreatedAt { get; set; }

        /// <summary>
        /// ModifedAt is the property that carries the modified_at key.
        /// </summary>
        [DataMember(Name = "modified_at")]
        public DateTime ModifedAt { get; set; }

        [DataMember(Name = "item_status")]
        public string ItemStatus { get; set; }

        [DataMember(Name = "path_collection")]
        public string PathCollection { get; set; }
    }
}
