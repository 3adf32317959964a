/*
 * Base of the reply types. It carries the HTTP status, the service error code and the message, and
 * maps them onto IServiceData's Error and ErrorDescription.
 */
using System.Net;
using System.Runtime.Serialization;
using Net.Tortevik.Client.Common.Model;

namespace Net.Tortevik.Client.BackBlaze.Business.Model
{
    [DataContract]
    public class B2ErrorData : IServiceData
    {
        public B2ErrorData()
        {}
        /// <summary>
        /// Copies only the three error fields, so a reply of a different type can take over another
        /// reply's error.
        /// </summary>
        public B2ErrorData(B2ErrorData errorData)
        {
            Status = errorData.Status;
            Code = errorData.Code;
            Message = errorData.Message;
        }

        [DataMember(Name = "status")]
        public HttpStatusCode Status { get; set; }
        [DataMember(Name = "code")]
        public string Code { get; set; }
        [DataMember(Name = "message")]
        public string Message { get; set; }

        /// <summary>
        /// Reads return Code; assignments are discarded.
        /// </summary>
        [IgnoreDataMember]
        public string Error
        {
            get => Code;
            set { }
        }

        [IgnoreDataMember]
        public string ErrorDescription
        {
            get => Message;
            set => Message = value;
        }
    }
}
