using System.Runtime.Serialization;

namespace Net.Tortevik.Client.Box.Business.Model
{
    /// <summary>
    ///     This container transmits an information about a session of chunked upload.
    /// </summary>
    [DataContract]
    public class BoxUploadSessionInfo : BoxErrorInfo
    {
        /// <summary>
        ///    Value uniquely identifying this upload session.
        /// </summary>
        [DataMember(Name = "id")]
        public string Id { get; set; }

        /// <summary>
        ///     The type of the object.
        /// </summary>
        [DataMember(Name = "type")]
        public string Type { get; set; }

        /// <summary>
        ///     The expiration time of this session, formatted according to RFC3339 https://tools.ietf.org/html/rfc3339
        /// </summary>
        [DataMember(Name = "session_expires_at")]
        public string SessionExpiresAt { get; set; }

        /// <summary>
        ///     The size in byte that must be used for all parts of the session.
        ///     Must be between 20MB and 50MB.
        /// </summary>
        [DataMember(Name = "part_size")]
        public long PartSize { get; set; }

        /// <summary>
        ///     Describes the endpoints that can be used to process the session.
        /// </summary>
        [DataMember(Name = "session_endpoints")]
        public BoxSessionEndPoint SessionEndpoints { get; set; }

        /// <summary>
        ///     The total number of parts needed to process this session.
        /// </summary>
        [DataMember(Name = "total_parts")]
        public int TotalParts { get; set; }

        /// <summary>
        ///     The number of successfully uploaded parts so far.
        /// </summary>
        [DataMember(Name = "num_parts_processed")]
        public int NumPartsProcessed { get; set; }
    }
}
