using System;
using System.Runtime.Serialization;
using Net.Tortevik.Client.Common.Auth;
using Net.Tortevik.Client.Common.Model;

namespace Net.Tortevik.Client.OneDrive4Business.Business.Auth
{
    /// <summary>
    /// Token reply plus local timing; only members marked DataMember are read from the service
    /// JSON.
    /// </summary>
    [DataContract]
    public class DriveTokenInfo : DriveTokenShortInfo, IServiceData, ITokenInfo
    {
        public DriveTokenInfo()
        {
            // Defaults to construction time; the sign-in code resets it when a reply arrives.
            CreatedAt = DateTime.UtcNow;
        }

        /// <summary>
        /// Gets or sets the created at.
        /// </summary>
        /// <value>
        /// The created at.
        /// </value>
        public DateTime CreatedAt { get; set; }

        /// <summary>
        /// Gets or sets the expires in.
        /// </summary>
        /// <value>
        /// The expires in.
        /// </value>
        [DataMember(Name = "expires_in")]
        public int ExpiresIn { get; set; }

        /// <summary>
        /// Gets or sets the expires at.
        /// </summary>
        /// <value>
        /// The expires at.
        /// </value>
        public DateTime? ExpiresAt { get; set; }

        /// <summary>
        /// Gets or sets the refresh token.
        /// </summary>
        /// <value>
        /// The refresh token.
        /// </value>
        [DataMember(Name = "refresh_token")]
        public string RefreshToken { get; set; }

        /// <summary>
        /// Gets or sets the authentication token.
        /// </summary>
        /// <value>
        /// The authentication token.
        /// </value>
        [DataMember(Name = "authentication_token")]
        public string AuthenticationToken { get; set; }

        /// <summary>
        /// Sets the CreatedAt and ExpiresAt.
        /// </summary>
        internal void SetCurrentCreatedTime()
        {
            CreatedAt = DateTime.UtcNow;
            // ExpiresAt is derived only here; a token never passed through this keeps a null
            // ExpiresAt.
            ExpiresAt = CreatedAt.AddSeconds(ExpiresIn);
        }
    }
}
