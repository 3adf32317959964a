/*
 * Serializable identifier with an optional local id and an optional global id; either may be null.
 */
#region << Using >>

using System.Runtime.Serialization;

#endregion

namespace PRINORA.Channel.Contract.DataContract.Credentials
{
    [DataContract]
    public class CredentialsId
    {
        [DataMember]
        public long? LocalId { get; set; }

        [DataMember]
        public long? GlobalId { get; set; }
    }
}
