/*
 * Carries the account name and key used to reach an Azure storage account.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Destination.Azure;

[DataContract]
public class AzureAccessInfo
{
    [DataMember]
    public string AccountName { get; set; }

    [DataMember]
    public string AccountKey { get; set; }
}
