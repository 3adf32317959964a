using System.Runtime.Serialization;

namespace Net.Tortevik.Client.Box.Business.Model
{
    /// <summary>
    /// A response of a request for upload a part of the file.
    /// </summary>
    [DataContract]
    public class BoxUploadPartResponse : BoxErrorInfo
    {
        /// <summary>
        /// Gets the <see cref="BoxSessionPartInfo"/> that describes the part.
        /// </summary>
        [DataMember(Name = "part")]
        public BoxSessionPartInfo Part { get; set; }
    }
}
