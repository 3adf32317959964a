/*
 * Contract shared by the Live authorization class and both Graph authorization classes. Callers
 * build the sign-in address, exchange the returned code for tokens, and later renew them with a
 * refresh token, each token call returning a OneDriveResponse.
 */
using System;
using Net.Tortevik.Client.Common.Auth;
using Net.Tortevik.Client.OneDrive.Business.Interaction;
using SqlBak.Data.Common.Meta;

namespace Net.Tortevik.Client.OneDrive.Business.Auth
{
    public interface IOneDriveAuthorization
    {
        Uri GetAuthorizationUri(string state, OneDriveResponseType responseType = OneDriveResponseType.Code, OneDriveDisplayType? displayType = null, string locale = null);

        OneDriveResponse<OneDriveTokenInfo> ConfirmAuthorization(string code);

        OneDriveResponse<OneDriveTokenInfo> RefreshToken(OneDriveTokenInfo tokenInfo);

        OneDriveResponse<OneDriveTokenInfo> RefreshToken(string refreshToken);
    }
}
