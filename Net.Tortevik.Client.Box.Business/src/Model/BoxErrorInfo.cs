/*
 * Error fields shared by the response models that derive from this type.
 */
using System.Runtime.Serialization;
using Net.Tortevik.Client.Common.Model;

namespace Net.Tortevik.Client.Box.Business.Model
{
    [DataContract]
    public class BoxErrorInfo : IServiceData
    {
        //Status code-
        [DataMember(Name = "Code")]
        public string Code { get; set; }

        [DataMember(Name = "message")]
        public string message { get; set; }

        public string Error { get; set; }

        public string ErrorDescription { get; set; }
    }
}
