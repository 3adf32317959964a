/*
 * Wraps the parts array of a session response as an enumerable of part records.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Net.Tortevik.Client.Box.Business.Model
{
    [DataContract]
    public class BoxSessionParts
    {
        [DataMember(Name = "parts")]
        public IEnumerable<BoxSessionPartInfo> parts { get; set; }
    }
}
