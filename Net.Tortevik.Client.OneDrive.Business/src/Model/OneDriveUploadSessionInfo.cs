/*
 * Contracts for upload responses: the id of a large file, plus an upload session's URL, expiration
 * and next expected ranges, all kept as strings.
 */
namespace Net.Tortevik.Client.OneDrive.Business.Model
{
    using System.Runtime.Serialization;

    [DataContract]
    internal class OneDriveLargeFileInfo
    {
        [DataMember(Name = @"id")]
        public string Id { get; set; }
    }

    [DataContract]
    public class OneDriveUploadSessionInfo
    {
        [DataMember(Name = @"uploadUrl")]
        public string UploadUrl { get; set; }

        [DataMember(Name = @"ExpirationDateTime")]
        public string ExpirationDateTime { get; set; } //IsoDateTime

        [DataMember(Name = @"nextExpectedRanges")]
        public string NextExpectedRanges { get; set; }
    }
}
