namespace Net.Tortevik.Client.OneDrive4Business.Business.Model
{
    using System.Runtime.Serialization;
    using Net.Tortevik.Client.Common.Model;

    /// <summary>
    /// Folder facet. It inherits all item fields, but replies usually fill only childCount.
    /// </summary>
    [DataContract]
    public class DriveFolderInfoChildCount : DriveFileItemInfo
    {
        /// <summary>
        ///     The number of children directly under the driveItem.
        /// </summary>
        [DataMember(Name = "childCount")]
        public int ChildCount { get; set; }
    }
}
