/*
 * Data-contract model of a token-endpoint answer. It adds error fields, refresh and authentication
 * tokens, and lifetime data to the access token and token type inherited from
 * OneDriveTokenShortInfo. The authorization classes fill CreatedAt and ExpiresAt after each answer
 * arrives.
 */
using System;
using Net.Tortevik.Client.Common.Auth;
using Net.Tortevik.Client.Common.Model;
using System.Runtime.Serialization;

namespace Net.Tortevik.Client.OneDrive.Business.Auth
{
    /// <summary>
    /// https://dev.onedrive.com/auth/live_auth.htm
    /// </summary>
    [DataContract]
    public class OneDriveTokenInfo: OneDriveTokenShortInfo, IServiceData, ITokenInfo, ITokenShortInfo
    {
        #region Properties, Indexers

        [DataMember(Name = "error")]
        public string Error
        {
            get;
            set;
        }

        [DataMember(Name = "error_description")]
        public string ErrorDescription
        {
            get;
            set;
        }

        [DataMember(Name = "created_at")]
        public DateTime CreatedAt
        {
            get;
            set;
        }

        /// <summary>
        /// Lifetime in seconds as sent by the server; a value of zero makes ExpiresAt equal
        /// CreatedAt.
        /// </summary>
        [DataMember(Name = "expires_in")]
        public int ExpiresIn
        {
            get;
            set;
        }

        /// <summary>
        /// Has no DataMember attribute, so data-contract serialization leaves it out; it is set
        /// only in code, after the answer arrives.
        /// </summary>
        public DateTime? ExpiresAt
        {
            get;
            set;
        }

        [DataMember(Name = "refresh_token")]
        public string RefreshToken
        {
            get;
            set;
        }

        [DataMember(Name = "authentication_token")]
        public string AuthenticationToken
        {
            get;
            set;
        }

        #endregion Properties, Indexers

        #region Methods, Operators

        /// <summary>
        /// Reads the clock once, so ExpiresAt minus CreatedAt is exactly ExpiresIn seconds;
        /// ExpiresIn 3600 at 12:00 UTC gives ExpiresAt 13:00 UTC.
        /// </summary>
        internal void SetCurrentCreatedTime()
        {
            DateTime utcNow = CreatedAt = DateTime.UtcNow;

            ExpiresAt = utcNow.AddSeconds(ExpiresIn);
        }

        #endregion Methods, Operators
    }
}
