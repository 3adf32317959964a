/*
 * One page of a file name listing; NextFileName is the name from which the next page continues.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Net.Tortevik.Client.BackBlaze.Business.Model
{
    [DataContract]
    public class B2ListFileNamesResponseData : B2ErrorData
    {
        [DataMember(Name = "files")]
        public List<B2FileData> Files { get; set; }

        [DataMember(Name = "nextFileName")]
        public string NextFileName { get; set; }

    }
}
