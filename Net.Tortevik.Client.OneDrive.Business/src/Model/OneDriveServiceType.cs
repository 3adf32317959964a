using System.Runtime.Serialization;

namespace Net.Tortevik.Client.OneDrive.Business.Model
{
    /// <summary>
    /// Stored as a byte by member order, so new members go at the end to keep saved values valid.
    /// </summary>
    [DataContract]
    public enum OneDriveServiceType: byte
    {
        /// <summary>
        /// Live API.
        /// </summary>
        [EnumMember]
        Live,

        /// <summary>
        /// Graph API.
        /// </summary>
        [EnumMember]
        Graph,

        /// <summary>
        ///  Graph API v2.
        /// </summary>
        [EnumMember]
        Graph2
    }
}
