/*
 * Data-contract serializable pair of access token and token type, implementing only
 * ITokenShortInfo.
 */
using System.Runtime.Serialization;

namespace Net.Tortevik.Client.Common.Auth
{
    [DataContract]
    public class TokenShortInfo : ITokenShortInfo
    {
        [DataMember]
        public string AccessToken { get; set; }

        [DataMember]
        public string TokenType { get; set; }
    }
}
