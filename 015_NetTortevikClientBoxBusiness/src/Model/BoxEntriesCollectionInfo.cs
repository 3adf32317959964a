using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Net.Tortevik.Client.Box.Business.Model
{
   /// <summary>
   /// Members without Name keep the property names, TotalCount and Entries, as the JSON keys.
   /// </summary>
   [DataContract]
   public class BoxEntriesCollectionInfo : BaseBoxInfo
   {
      [DataMember]
      public int TotalCount { get; set; }

      [DataMember]
      public List<BoxEntriesInfo> Entries { get; set; }
   }
}
