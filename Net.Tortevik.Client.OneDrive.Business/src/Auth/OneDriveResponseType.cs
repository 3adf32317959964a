/*
 * Kind of result requested from the sign-in page, sent as "code" or "token".
 */
using SqlBak.Data.Common.Meta;

namespace Net.Tortevik.Client.OneDrive.Business.Auth
{
    public enum OneDriveResponseType
    {
        [StringValue("code")]
        Code,
        [StringValue("token")]
        Token
    }
}
