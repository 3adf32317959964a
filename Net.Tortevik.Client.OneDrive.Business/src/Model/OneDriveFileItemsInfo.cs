/*
 * Contract for a list of items under data, with its own flat error fields.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Net.Tortevik.Client.Common.Model;

namespace Net.Tortevik.Client.OneDrive.Business.Model
{
    [DataContract]
    public class OneDriveFileItemsInfo : IServiceData
    {
        [DataMember(Name = @"data")]
        public List<OneDriveFileItemInfo> Data { get; set; }

        [DataMember(Name = @"error")]
        public string Error { get; set; }

        [DataMember(Name = @"error_description")]
        public string ErrorDescription { get; set; }

        /// <summary>
        /// Limit and Offset have no DataMember, so DataContract serialization of this type leaves
        /// them out.
        /// </summary>
        public int? Limit { get; set; }

        public int? Offset { get; set; }
    }
}
