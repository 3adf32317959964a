/*
 * Data contract for a token response: it adds error fields, a creation time, a refresh token and a
 * lifetime to the base token info. ExpiresAt is computed from these, not stored.
 */
using System;
using System.Runtime.Serialization;

using Net.Tortevik.Client.Common.Auth;

namespace Net.Tortevik.Client.Box.Business.Auth {

    [DataContract]
    public class BoxTokenInfo : TokenShortInfo {
        [DataMember]
        public string Error { get; set; }

        [DataMember]
        public string ErrorDescription { get; set; }

        [DataMember]
        public DateTime CreatedAt { get; set; }

        /// <summary>
        /// A token created at 10:00:00 with ExpiresIn 3600 gives 11:00:00.
        /// </summary>
        [DataMember]
        public DateTime? ExpiresAt => this.CreatedAt.AddSeconds(this.ExpiresIn);

        [DataMember(Name = "refresh_token")]
        public string RefreshToken { get; set; }

        [DataMember(EmitDefaultValue = false,
                    IsRequired = false,
                    Name = "expires_in",
                    Order = 0)]
        public int ExpiresIn { get; set; }
    }
}
