/*
 * Serializable contract that carries only a client's name.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract
{
    [DataContract]
    public class ClientInfo
    {
        [DataMember]
        public string ClientName { get; set; }
    }
}
