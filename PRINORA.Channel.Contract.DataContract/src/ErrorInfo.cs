/*
 * Serializable error that carries one message text.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract
{
    [DataContract]
    public class ErrorInfo
    {
        [DataMember]
        public string Message { get; set; }

        public override string ToString()
        {
            // A null Message formats as empty, giving Message: "".
            return string.Format("Message: \"{0}\"", Message);
        }
    }
}
