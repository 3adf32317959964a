/*
 * Maps one Box item from JSON: id, name, size, type, SHA-1 and its parent, plus the inherited
 * error fields.
 */
using System.Runtime.Serialization;

namespace Net.Tortevik.Client.Box.Business.Model
{
   [DataContract]
   public class BoxEntriesInfo : BaseBoxInfo
   {
      [DataMember(Name = "id")]
      public string Id { get; set; }

      [DataMember(Name = "name")]
      public string Name { get; set; }

      /// <summary>
      /// Nested entry of the same type, read from the parent JSON object.
      /// </summary>
      [DataMember(Name = "parent")]
      public BoxEntriesInfo Parent { get; set; }

      [DataMember(Name = "size")]
      public long Size { get; set; }

      [DataMember(Name = "type")]
      public string Type { get; set; }

      [DataMember(Name = "sha1")]
      public string Sha1 { get; set; }
   }
}
