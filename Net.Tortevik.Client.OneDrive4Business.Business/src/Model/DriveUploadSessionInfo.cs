/*
 * Reply to an upload session request: the URL that receives the parts, the expiry and the next
 * expected ranges, all kept as raw strings.
 */
namespace Net.Tortevik.Client.OneDrive4Business.Business.Model
{
    using System.Runtime.Serialization;

    [DataContract]
    public class DriveUploadSessionInfo
    {
        [DataMember(Name = "uploadUrl")]
        public string UploadUrl { get; set; }

        [DataMember(Name = "ExpirationDateTime")]
        public string ExpirationDateTime { get; set; }

        [DataMember(Name = "nextExpectedRanges")]
        public string NextExpectedRanges { get; set; }
    }
}
