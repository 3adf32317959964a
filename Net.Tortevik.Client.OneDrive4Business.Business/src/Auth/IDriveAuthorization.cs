/*
 * Common contract for authorization: DriveAuthorization talks to the token endpoint itself, while
 * DriveGraphAuthorization forwards each call to a graph authorization chosen by service type.
 */
using System;
using Net.Tortevik.Client.OneDrive4Business.Business.Interaction;

namespace Net.Tortevik.Client.OneDrive4Business.Business.Auth
{
    public interface IDriveAuthorization
    {
        Uri GetAuthorizationUri(string state, DriveResponseType responseType = DriveResponseType.Code,
            DriveDisplayType? displayType = null, string locale = null);

        OneDrive4BusinessResponse<DriveTokenInfo> ConfirmAuthorization(string code);

        OneDrive4BusinessResponse<DriveTokenInfo> RefreshToken(DriveTokenInfo tokenInfo);

        OneDrive4BusinessResponse<DriveTokenInfo> RefreshToken(string refreshToken);
    }
}
