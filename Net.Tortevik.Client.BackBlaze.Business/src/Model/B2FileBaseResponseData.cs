/*
 * Base for replies about one file, adding the file id and name to the error fields of B2ErrorData.
 */
using System.Runtime.Serialization;
using Net.Tortevik.Client.Common.Model;

namespace Net.Tortevik.Client.BackBlaze.Business.Model
{
    [DataContract]
    public class B2FileBaseResponseData : B2ErrorData
    {
        [DataMember(Name = "fileId")]
        public string FileId { get; set; }

        [DataMember(Name = "fileName")]
        public string FileName { get; set; }
    }
}
