using System.Runtime.Serialization;

namespace Net.Tortevik.Client.Box.Business.Model
{
    [DataContract]
    public class BoxUserInfo : BoxErrorInfo
    {
        /// <summary>
        /// Fields missing from the response keep their defaults; MaxUploadSize stays 0.
        /// </summary>
        [DataMember(Name = "login")]
        public string Login { get; set; }

        /// <summary>
        /// Gets a name of the owner
        /// </summary>
        [DataMember(Name = "name")]
        public string Name { get; set; }
        /// <summary>
        /// Gets a maximum quota
        /// </summary>
        [DataMember(Name = "max_upload_size")]
        public long MaxUploadSize { get; set; }
    }
}
