/*
 * Serializable description of one place a backup was written: destination id and type, tag,
 * configuration name and path.
 */
using System.Runtime.Serialization;
using PRINORA.Channel.Contract.DataContract.Enum;

namespace PRINORA.Channel.Contract.DataContract
{
    [DataContract]
    public class DestinationPlacePointInfo
    {
        [DataMember]
        public int DestinationId { get; set; }

        [DataMember]
        public DestinationType DestinationType { get; set; }

        [DataMember]
        public string Tag { get; set; }

        [DataMember]
        public string ConfigurationName { get; set; }

        [DataMember]
        public string Path { get; set; }

        /// <summary>
        /// A byte, so Ord ranges from 0 to 255.
        /// </summary>
        [DataMember]
        public byte Ord { get; set; }
    }
}
