/*
 * User contracts: OneDriveUserShortInfo holds id, name and flat error fields and serves as an
 * item's from value, while OneDriveUserInfo adds name parts, gender and locale.
 */
using System.Runtime.Serialization;
using Net.Tortevik.Client.Common.Model;

namespace Net.Tortevik.Client.OneDrive.Business.Model
{
    [DataContract]
    public class OneDriveUserInfo : OneDriveUserShortInfo
    {
        [DataMember(Name = @"first_name")]
        public string FirstName { get; set; }

        [DataMember(Name = @"last_name")]
        public string LastName { get; set; }

        [DataMember(Name = @"gender")]
        public string Gender { get; set; }

        [DataMember(Name = @"locale")]
        public string Locale { get; set; }
    }

    [DataContract]
    public class OneDriveUserShortInfo : IServiceData
    {
        [DataMember(Name = @"id")]
        public string Id { get; set; }

        [DataMember(Name = @"name")]
        public string Name { get; set; }

        [DataMember(Name = @"error")]
        public string Error { get; set; }

        [DataMember(Name = @"error_description")]
        public string ErrorDescription { get; set; }
    }
}
