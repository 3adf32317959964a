/*
 * Holds the message, description and error code that the service can put in a JSON body, and
 * serves as the base for most response types used with YDRequestBase.
 */
using System.Runtime.Serialization;
using Net.Tortevik.Client.Common.Model;

namespace Net.Tortevik.Client.YandexDisk.Business.Model
{
    [DataContract]
    public class YDErrorData : IYDErrorData, IServiceData
    {
        [DataMember(Name = "message")]
        public string Message { get; set; }

        [DataMember(Name = "description")]
        public string Description { get; set; }

        [DataMember(Name = "error")]
        public string Error { get; set; }

        /// <summary>
        /// This is a read-only view of Description for IServiceData; assigned values are discarded
        /// and the member is not serialized.
        /// </summary>
        [IgnoreDataMember]
        public string ErrorDescription { get => Description; set { } }

        public override string ToString()
        {
            return $"Message: \"{Message}\"; Description: \"{Description}\"; Error: \"{Error}\"";
        }
    }
}
