/*
 * Internal model that adds nothing beyond the id and error fields of its base.
 */
namespace Net.Tortevik.Client.OneDrive4Business.Business.Model
{
    using System.Runtime.Serialization;

    [DataContract]
    internal class DriveLargeFileInfo : DriveEntityInfo
    {
    }
}
