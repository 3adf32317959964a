/*
 * Holds the _embedded part of a resource: the sort key, public key and path, the paging values
 * limit, offset and total, and the child items as YDResourceData entries.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Net.Tortevik.Client.YandexDisk.Business.Model
{
    [DataContract]
    public class YDResourceListData
    {
        [DataMember(Name = "sort")]
        public string Sort { get; set; }
        [DataMember(Name = "public_key")]
        public string PublicKey { get; set; }
        [DataMember(Name = "path")]
        public string Path { get; set; }
        [DataMember(Name = "limit")]
        public int Limit { get; set; }
        [DataMember(Name = "offset")]
        public int Offset { get; set; }
        [DataMember(Name = "total")]
        public int Total { get; set; }
        [DataMember(Name = "items")]
        public List<YDResourceData> Items { get; set; }
    }
}
