/*
 * Holds one page of the flat file listing from YDListAllFilesRequest: the limit and offset that
 * the service reports, the items, and the inherited error fields.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Net.Tortevik.Client.YandexDisk.Business.Model
{
    [DataContract]
    public class YDFilesResponseData : YDErrorData
    {
        [DataMember(Name = "limit")]
        public int Limit { get; set; }

        [DataMember(Name = "offset")]
        public int Offset { get; set; }

        [DataMember(Name = "items")]
        public List<YDResourceData> Items { get; set; }

        public override string ToString()
        {
            return $"{base.ToString()}; {nameof(Limit)}: \"{Limit}\"; {nameof(Offset)}: {Offset}; {nameof(Items)}: \"{Items}\"";
        }
    }
}
