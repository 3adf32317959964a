using Net.Tortevik.Client.Common.Auth;
using Net.Tortevik.Client.OneDrive4Business.Business.Model;
using System.Runtime.Serialization;

namespace Net.Tortevik.Client.OneDrive4Business.Business.Auth
{
	/// <summary>
	/// Inherits DriveError so a failed token reply deserializes into the same object with its error
	/// fields set.
	/// </summary>
	[DataContract]
    public class DriveTokenShortInfo : DriveError, ITokenShortInfo
    {
        /// <summary>
        /// Gets or sets the access token.
        /// </summary>
        /// <value>
        /// The access token.
        /// </value>
        [DataMember(Name = "access_token")]
        public string AccessToken { get; set; }

        /// <summary>
        /// The token type, e.g. **bearer**.
        /// </summary>
        [DataMember(Name = "token_type")]
        public string TokenType { get; set; }
    }
}
