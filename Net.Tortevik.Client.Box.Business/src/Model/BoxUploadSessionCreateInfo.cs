using System.Runtime.Serialization;

namespace Net.Tortevik.Client.Box.Business.Model
{
    /// <summary>
    /// This container provides details of an information for creating file upload session.
    /// </summary>
    [DataContract]
    public class BoxUploadSessionCreateInfo : BoxErrorInfo
    {
        /// <summary>
        /// Gets the destination folder id. Use 0 by default.
        /// </summary>
        [DataMember(Name = "folder_id")]
        public string folder_id { get; set; }

        /// <summary>
        ///     The size of the file that will be uploaded in bytes.
        /// </summary>
        [DataMember(Name = "file_size")]
        public long file_size { get; set; }

        /// <summary>
        ///     The name of the file that will be uploaded.
        /// </summary>
        [DataMember(Name = "file_name")]
        public string file_name { get; set; }
    }
}
