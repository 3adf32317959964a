/*
 * Serializable pair of strings: Region and RegionName.
 */
#region << Using >>

using System.Runtime.Serialization;

#endregion

namespace PRINORA.Channel.Contract.DataContract.Destination.AmazonS3
{
    [DataContract]
    public class AmazonS3RegionInfo
    {
        [DataMember]
        public string Region { get; set; }

        [DataMember]
        public string RegionName { get; set; }
    }
}
