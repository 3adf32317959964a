/*
 * Drive owner wrapper that holds only the user identity.
 */
namespace Net.Tortevik.Client.OneDrive4Business.Business.Model
{
    using System.Runtime.Serialization;

    [DataContract]
    public class OneDrive4BusinessDriveInfoOwner
    {
        [DataMember(Name = "user")]
        public DriveUserInfo User { get; set; }
    }
}
