/*
 * User identity with id and display name, used by the creator, modifier and drive owner models.
 */
namespace Net.Tortevik.Client.OneDrive4Business.Business.Model
{
    using System.Runtime.Serialization;

    [DataContract]
    public class DriveUserInfo
    {
        [DataMember(Name = "id")]
        public string Id { get; set; }

        [DataMember(Name = "displayName")]
        public string DisplayName { get; set; }
    }
}
