/*
 * Endpoint, region, bucket and upload options for an S3-compatible destination.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Destination.S3Compatible;

[DataContract]
public class S3CompatibleSettingsInfo
{
    [DataMember]
    public string EndPoint { get; set; }

    [DataMember]
    public string AuthenticationRegion { get; set; }

    [DataMember]
    public string Bucket { get; set; }

    [DataMember]
    public bool SupportMultipartUpload { get; set; }

    /// <summary>
    /// A byte, so the thread count ranges from 0 to 255.
    /// </summary>
    [DataMember]
    public byte MultipleParallelThread { get; set; }

    /// <summary>
    /// A raw byte code rather than an enum type, so any value from 0 to 255 deserializes.
    /// </summary>
    [DataMember]
    public byte PresetType { get; set; }

    [DataMember]
    public string SignatureVersion { get; set; }
}
