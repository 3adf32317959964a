using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Net.Tortevik.Client.Box.Business.Model
{
   /// <summary>
   /// Members set Name to the snake-case JSON keys, total_count and entries.
   /// </summary>
   [DataContract]
   public class BoxEntriesCollectionInfo : BaseBoxInfo
   {
      [DataMember(Name = "total_count")]
      public int TotalCount { get; set; }

      [DataMember(Name = "entries")]
      public List<BoxEntriesInfo> Entries { get; set; }
   }
}
