/*
 * Carries only an id.
 */
using System.Runtime.Serialization;

namespace Net.Tortevik.Client.Box.Business.Model
{
    /// <summary>
    /// The most basic entity.
    /// </summary>
    [DataContract]
    public class BoxEntity
    {
        [DataMember(Name = "id")]
        public string Id { get; set; }

        public override string ToString()
        {
            // For Id "abc" this yields {Id:abc}; the doubled braces produce literal braces.
            return $"{{{nameof(Id)}:{Id}}}";
        }
    }
}
