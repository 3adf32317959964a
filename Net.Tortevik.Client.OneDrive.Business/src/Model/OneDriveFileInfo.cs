/*
 * Contract for a single file, adding comment and source fields to the shared item fields; it is
 * the data type of the get and download requests.
 */
using System.Runtime.Serialization;

namespace Net.Tortevik.Client.OneDrive.Business.Model
{
    [DataContract]
    public class OneDriveFileInfo : OneDriveFileItemInfo
    {
        [DataMember(Name = @"comments_count")]
        public int CommentsCount { get; set; }

        [DataMember(Name = @"comments_enabled")]
        public bool CommentsEnabled { get; set; }

        [DataMember(Name = @"source")]
        public string Source { get; set; }
    }
}
