/*
 * Holds the URLs that a chunked upload session returns for listing parts, committing, logging
 * events, uploading parts, aborting and checking status.
 */
using System.Runtime.Serialization;

namespace Net.Tortevik.Client.Box.Business.Model
{
    [DataContract]
    public class BoxSessionEndPoint
    {
        /// <summary>
        /// Setters are private, so these values come only from deserialization.
        /// </summary>
        [DataMember(Name = "list_parts")]
        public string ListParts { get; private set; }

        [DataMember(Name = "commit")]
        public string Commit { get; private set; }

        [DataMember(Name = "log_event")]
        public string LogEvent { get; private set; }

        [DataMember(Name = "upload_part")]
        public string UploadPart { get; private set; }

        [DataMember(Name = "abort")]
        public string Abort { get; private set; }

        [DataMember(Name = "status")]
        public string Status { get; private set; }
    }
}
