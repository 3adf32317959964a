using System.Runtime.Serialization;

namespace Net.Tortevik.Client.OneDrive4Business.Business.Model
{
    /// <summary>
    /// Chooses which API path and sign-in client the business drive uses.
    /// </summary>
    [DataContract]
    public enum OneDriveForBusinessServiceType
    {
        /// <summary>
        /// The "manually-made" requests are sent to 
        /// OneDrive LiveConnect http  service endpoints for Drive accounts.
        /// </summary>
        [EnumMember] 
        Live,

        /// <summary>
        /// The "manually-made" requests are sent to 
        /// OneDrive http graph service endpoints for business/Organizational accounts.
        /// </summary>
        [EnumMember]
        Graph,

        /// <summary>
        /// The requests to OneDrive graph api are sent via Microshoft.Graph2 lib.
        /// </summary>
        [EnumMember]
        Graph2,
    }
}
