/*
 * Contract for an item's sharing information, holding only its access value.
 */
using System.Runtime.Serialization;

namespace Net.Tortevik.Client.OneDrive.Business.Model
{
    [DataContract]
    public class OneDriveSharedInfo
    {
        [DataMember(Name = @"access")]
        public string Access { get; set; }
    }
}
