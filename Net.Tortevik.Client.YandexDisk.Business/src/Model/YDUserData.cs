/*
 * Owner details nested in the disk summary; the JSON fields country and uid map to CountryId and
 * UserId, and both are kept as strings.
 */
using System.Runtime.Serialization;

namespace Net.Tortevik.Client.YandexDisk.Business.Model
{
    [DataContract]
    public class YDUserData
    {
        [DataMember(Name = "country")]
        public string CountryId { get; set; }

        [DataMember(Name = "login")]
        public string Login { get; set; }

        [DataMember(Name = "display_name")]
        public string DisplayName { get; set; }

        [DataMember(Name = "uid")]
        public string UserId { get; set; }
    }
}
