/*
 * Response types for GetAuthorizationUri; each member's StringValue attribute, code or token,
 * becomes the response_type query value.
 */
using SqlBak.Data.Common.Meta;

namespace Net.Tortevik.Client.OneDrive4Business.Business.Auth
{
    public enum DriveResponseType
    {
        /// <summary>
        ///     <b>code</b>.
        /// </summary>
        [StringValue(Defs.ServiceDefs.Auth.ResponseTypeCode)]
        Code,

        /// <summary>
        ///     <b>token</b>.
        /// </summary>
        [StringValue(Defs.ServiceDefs.Auth.ResponseTypeToken)]
        Token
    }
}
