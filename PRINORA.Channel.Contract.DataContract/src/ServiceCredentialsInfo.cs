/*
 * Carries only a user name for service credentials.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract
{
    [DataContract]
    public class ServiceCredentialsInfo
    {
        [DataMember]
        public string UserName { get; set; }
    }
}
