/*
 * Data-contract serializable token record with public setters for every ITokenInfo field, so a
 * serializer or caller can fill it.
 */
using System;
using System.Runtime.Serialization;

namespace Net.Tortevik.Client.Common.Auth
{
    [DataContract]
    public class SimpleTokenInfo : ITokenInfo
    {
        [DataMember]
        public string AccessToken { get; set; }

        [DataMember]
        public string TokenType { get; set; }

        [DataMember]
        public DateTime CreatedAt { get; set; }

        /// <summary>
        /// May stay null; nothing here derives it from CreatedAt.
        /// </summary>
        [DataMember]
        public DateTime? ExpiresAt { get; set; }

        [DataMember]
        public string RefreshToken { get; set; }
    }
}
