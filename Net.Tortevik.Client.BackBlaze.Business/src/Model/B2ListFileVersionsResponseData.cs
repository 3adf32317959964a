/*
 * One page of a file version listing; it adds the next file id alongside the inherited next file
 * name.
 */
using System.Runtime.Serialization;

namespace Net.Tortevik.Client.BackBlaze.Business.Model
{
    [DataContract]
    public class B2ListFileVersionsResponseData : B2ListFileNamesResponseData
    {
        [DataMember(Name = "nextFileId")]
        public string NextFileId { get; set; }

    }
}
