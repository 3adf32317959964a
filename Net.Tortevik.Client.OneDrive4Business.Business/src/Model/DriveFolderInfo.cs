/*
 * Folder model that adds no fields to the shared item metadata.
 */
namespace Net.Tortevik.Client.OneDrive4Business.Business.Model
{
    using System.Runtime.Serialization;
    using Net.Tortevik.Client.Common.Model;

    [DataContract]
    public class DriveFolderInfo : DriveFileItemInfo
    {
    }
}
