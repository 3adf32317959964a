/*
 * Describes a drive: its "driveType", owning user and quota, on top of the id and error fields.
 */
namespace Net.Tortevik.Client.OneDrive4Business.Business.Model
{
    using System.Runtime.Serialization;

    [DataContract]
    public class DriveInfo : DriveEntityInfo
    {
        [DataMember(Name = "driveType")]
        public string DriveType { get; set; }

        [DataMember(Name = "owner")]
        public OneDrive4BusinessDriveInfoOwner Owner { get; set; }

        [DataMember(Name = "quota")]
        public OneDrive4BusinessQuota Quota { get; set; }
    }
}
