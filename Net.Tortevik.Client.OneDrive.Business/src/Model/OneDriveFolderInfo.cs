/*
 * Folder contract carrying only the fields inherited from OneDriveFileItemInfo.
 */
using System.Runtime.Serialization;

namespace Net.Tortevik.Client.OneDrive.Business.Model
{
    [DataContract]
    public class OneDriveFolderInfo : OneDriveFileItemInfo
    {
    }
}
