/*
 * Contract for the quota and available totals, both long, with flat error fields that satisfy
 * IServiceData.
 */
using System.Runtime.Serialization;
using Net.Tortevik.Client.Common.Model;

namespace Net.Tortevik.Client.OneDrive.Business.Model
{
    [DataContract]
    public class OneDriveQuotaInfo : IServiceData
    {
        [DataMember(Name = @"quota")]
        public long Quota { get; set; }

        [DataMember(Name = @"available")]
        public long Available { get; set; }

        [DataMember(Name = @"error")]
        public string Error { get; set; }

        [DataMember(Name = @"error_description")]
        public string ErrorDescription { get; set; }
    }
}
