/*
 * Holds the target container and upload options for an Azure destination.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Destination.Azure;

[DataContract]
public class AzureSettingsInfo
{
    [DataMember]
    public string Container { get; set; }

    [DataMember]
    public bool UseCustomEndpointSuffix { get; set; }

    [DataMember]
    public string CustomEndpointSuffix { get; set; }

    /// <summary>
    /// A byte, so the number of concurrent uploads is limited to the range 0 to 255.
    /// </summary>
    [DataMember]
    public byte MaxConcurrentUploads { get; set; }
}
