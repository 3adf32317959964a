/*
 * One source-to-destination database name pair used when restoring on another computer.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.RestoreOnAnotherComputer
{
    [DataContract]
    public class RestoreOnAnotherItemDb
    {
        [DataMember]
        public string SourceDb { get; set; }

        [DataMember]
        public string DestinationDb { get; set; }
    }
}
