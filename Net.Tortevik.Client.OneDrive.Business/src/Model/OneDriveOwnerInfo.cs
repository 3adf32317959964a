/*
 * Contracts for a drive's owner: OneDriveOwnerInfo wraps a user object whose display name comes
 * from displayName, and both carry flat error fields for IServiceData.
 */
using System.Runtime.Serialization;
using Net.Tortevik.Client.Common.Model;

namespace Net.Tortevik.Client.OneDrive.Business.Model
{
    [DataContract]
    public class OneDriveOwnerInfo : IServiceData
    {
        [DataMember(Name = @"user")]
        public OneDriveOwnerUserInfo User { get; set; }

        [DataMember(Name = @"error")]
        public string Error { get; set; }

        [DataMember(Name = @"error_description")]
        public string ErrorDescription { get; set; }
    }

    public class OneDriveOwnerUserInfo : IServiceData
    {
        [DataMember(Name = @"displayName")]
        public string DisplayName { get; set; }

        [DataMember(Name = @"error")]
        public string Error { get; set; }

        [DataMember(Name = @"error_description")]
        public string ErrorDescription { get; set; }
    }
}
