/*
 * Reply for one uploaded part of a large file: the file id, the part's number, its byte length,
 * and its SHA-1 as reported back.
 */
using System.Runtime.Serialization;

namespace Net.Tortevik.Client.BackBlaze.Business.Model
{
    [DataContract]
    public class B2UploadPartResponseData : B2ErrorData
    {
        [DataMember(Name = "fileId")]
        public string FileId { get; set; }

        [DataMember(Name = "partNumber")]
        public ushort PartNumber { get; set; }

        [DataMember(Name = "contentLength")]
        public long ContentLength { get; set; }

        [DataMember(Name = "contentSha1")]
        public string ContentSha1 { get; set; }
    }
}
