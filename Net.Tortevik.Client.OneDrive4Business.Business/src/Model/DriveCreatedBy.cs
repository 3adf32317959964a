/*
 * Identity of whoever created or last modified an item; an absent "application" or "user" object
 * leaves that property null.
 */
namespace Net.Tortevik.Client.OneDrive4Business.Business.Model
{
    using System.Runtime.Serialization;

    [DataContract]
    public class DriveCreatedBy
    {
        [DataMember(Name = "application")]
        public DriveAppInfo Application { get; set; }

        [DataMember(Name = "user")]
        public DriveUserInfo User { get; set; }
    }
}
