using SqlBak.Data.Common.Meta;

namespace Net.Tortevik.Client.OneDrive4Business.Business.Auth
{
    /// <summary>
    ///     Defines grant types for tokens.
    /// </summary>
    public enum DriveGrantType
    {
        /// <summary>
        ///     <b>authorization_code</b>.
        /// </summary>
        [StringValue(Defs.ServiceDefs.Auth.GrantTypeAuthorizationCodeParameterValue)]
        AuthorizationCode,

        /// <summary>
        ///     <b>refresh_token</b>.
        /// </summary>
        [StringValue(Defs.ServiceDefs.Auth.GrantTypeRefreshTokenParameterValue)]
        RefreshToken
    }
}
