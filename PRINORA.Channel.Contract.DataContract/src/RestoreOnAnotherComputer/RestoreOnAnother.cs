/*
 * Request to restore onto another computer: the agent name and the array of source to destination
 * database pairs.
 */
using System.Runtime.Serialization;
using Tortevik.SqlServerMeta.Restore;

namespace PRINORA.Channel.Contract.DataContract.RestoreOnAnotherComputer
{
    [DataContract]
    public class RestoreOnAnother
    {
        [DataMember]
        public string AgentName { get; set; }

        [DataMember]
        public RestoreOnAnotherItemDb[] ItemsDb { get; set; }
    }
}
