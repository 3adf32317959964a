/*
 * Holds a keep period as two separate integer counts, months and days.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Destination;

[DataContract]
public class KeepInfo
{
    [DataMember]
    public int Months { get; set; }

    [DataMember]
    public int Days { get; set; }
}
