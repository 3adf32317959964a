/*
 * Storage quota of a drive, with total, used, remaining, deleted and state kept as strings, so
 * callers parse any numbers themselves. It also inherits the id and error fields.
 */
namespace Net.Tortevik.Client.OneDrive4Business.Business.Model
{
    using System.Runtime.Serialization;

    [DataContract]
    public class OneDrive4BusinessQuota : DriveEntityInfo
    {
        [DataMember(Name = "total")]
        public string Total { get; set; }

        [DataMember(Name = "used")]
        public string Used { get; set; }

        [DataMember(Name = "remaining")]
        public string Remaining { get; set; }

        [DataMember(Name = "deleted")]
        public string Deleted { get; set; }

        [DataMember(Name = "state")]
        public string State { get; set; }
    }
}
