/*
 * Drive item metadata plus the item's "size"; the download request returns it as its result.
 */
namespace Net.Tortevik.Client.OneDrive4Business.Business.Model
{
    using System.Runtime.Serialization;
    using Net.Tortevik.Client.Common.Model;
    using Net.Tortevik.SqlBak.Destination.Core;

    [DataContract]
    public class DriveFileInfo : DriveFileItemInfo
    {
        [DataMember(Name = "size")]
        public long Size { get; set; }
    }
}
