/*
 * Carries the account id and application key for a BackBlaze destination.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Destination.BackBlaze;

[DataContract]
public class BackBlazeAccessInfoDto
{
    [DataMember]
    public string AccountId { get; set; }

    [DataMember]
    public string ApplicationKey { get; set; }
}
