/*
 * Error body with "error" and "error_description" fields; RequestHandler parses failed replies
 * into this type and reads the lowercase properties.
 */
namespace Net.Tortevik.Client.OneDrive4Business.Business.Model
{
    using System.Runtime.Serialization;
    using Net.Tortevik.Client.Common.Model;

    [DataContract]
    public class DriveError : IServiceData
    {
        [DataMember(Name = "error")]
        public string error { get; set; }

        [DataMember(Name = "error_description")]
        public string error_description { get; set; }

        public string Error { get; set; }

        public string ErrorDescription { get; set; }
    }
}
