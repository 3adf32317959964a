/*
 * Describes one uploaded part: its id, byte offset, size and SHA-1, with property names matching
 * the JSON keys.
 */
using System.Runtime.Serialization;

namespace Net.Tortevik.Client.Box.Business.Model
{
    [DataContract]
    public class BoxSessionPartInfo
    {
        [DataMember(Name = "part_id")]
        public string part_id { get; set; }

        [DataMember(Name = "offset")]
        public long offset { get; set; }

        [DataMember(Name = "size")]
        public long size { get; set; }

        [DataMember(Name = "sha1")]
        public string sha1 { get; set; }
    }
}
