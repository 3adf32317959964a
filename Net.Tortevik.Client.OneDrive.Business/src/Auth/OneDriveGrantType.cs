using SqlBak.Data.Common.Meta;

namespace Net.Tortevik.Client.OneDrive.Business.Auth
{
    /// <summary>
    /// StringValue gives the grant_type body value; the refresh value is reused for the
    /// refresh_token field name.
    /// </summary>
    public enum OneDriveGrantType
    {
        /// <summary>
        /// Direct authorization code request.
        /// </summary>
        [StringValue("authorization_code")]
        AuthorizationCode,

        /// <summary>
        /// Indirect refresh_token.
        /// </summary>
        [StringValue("refresh_token")]
        RefreshToken
    }
}
