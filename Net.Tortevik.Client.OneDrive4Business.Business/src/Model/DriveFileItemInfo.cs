/*
 * Metadata shared by listed files and folders: id, creator, modifier, timestamps, name, parent
 * location and an optional folder facet. Type reports the kind of item from that facet alone.
 */
namespace Net.Tortevik.Client.OneDrive4Business.Business.Model
{
    using System;
    using System.Runtime.Serialization;
    using Net.Tortevik.Client.Common.Model;

    [DataContract]
    public class DriveFileItemInfo : DriveEntityInfo
    {
        [DataMember(Name = "createdBy")]
        public DriveCreatedBy CreatedBy { get; set; }

        [DataMember(Name = "createdDateTime")]
        public DateTime CreatedDateTime { get; set; }

        [DataMember(Name = "lastModifiedBy")]
        public DriveCreatedBy LastModifiedBy { get; set; }

        [DataMember(Name = "lastModifiedDateTime")]
        public DateTime LastModifiedDateTime { get; set; }

        [DataMember(Name = "Name")]
        public string Name { get; set; }

        /// <summary>
        /// Where the item sits, as drive id, parent id and path.
        /// </summary>
        [DataMember(Name = "parentReference")]
        public DriveParentReference ParentReference { get; set; }

        /// If it is present then file is a directory
        [DataMember(Name = "folder")]
        public DriveFolderInfoChildCount Folder { get; set; }

        /// <summary>
        /// A non-null Folder gives "folder" and a null one gives "file", so any item whose JSON
        /// lacks "folder" reads as a file.
        /// </summary>
        public string Type
        {
            get
            {
                return Folder != null ? "folder" : "file";
            }
        }
    }
}
