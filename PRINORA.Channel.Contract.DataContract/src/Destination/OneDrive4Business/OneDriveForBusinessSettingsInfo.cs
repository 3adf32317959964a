/*
 * Holds the endpoint string for a OneDrive4Business destination.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Destination.OneDrive4Business;

[DataContract]
public class OneDriveForBusinessSettingsInfo
{
    [DataMember]
    public string EndPoint { get; set; }
}
