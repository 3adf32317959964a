/*
 * One page of a listing: the items in "value" and, while more pages exist, the link that
 * DriveNextSearchRequest follows.
 */
namespace Net.Tortevik.Client.OneDrive4Business.Business.Model
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [DataContract]
    public class DriveFileItemsInfo : DriveEmptyDataInfo
    {
        [DataMember(Name = "value")]
        public List<DriveFileItemInfo> Value { get; set; }

        /// <summary>
        /// Stays null when the reply carries no next link.
        /// </summary>
        [DataMember(Name = "@odata.nextLink")]
        public string NextLink { get; set; }
    }
}
