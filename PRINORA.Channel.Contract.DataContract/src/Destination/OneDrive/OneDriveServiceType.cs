/*
 * Data-contract byte enum of OneDrive service kinds, Live as 0 and Graph as 1.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Destination.OneDrive
{
    [DataContract]
    public enum OneDriveServiceType : byte
    {
        [EnumMember]
        Live = 0,

        [EnumMember]
        Graph
    }
}
