/*
 * Copies token fields between this library's DriveTokenInfo and the OneDrive library's
 * OneDriveTokenInfo, which DriveGraphAuthorization uses on its way into and out of the graph
 * authorization.
 */
using Net.Tortevik.Client.OneDrive.Business.Auth;

namespace Net.Tortevik.Client.OneDrive4Business.Business.Auth.Graph.Ext
{
    public static class TokenExt
    {
        /// <summary>
        /// Dereferences its argument without a check, so a null token info throws
        /// NullReferenceException.
        /// </summary>
        public static OneDriveTokenInfo ToOneDriveTokenInfo(this DriveTokenInfo driveTokenInfo)
        {
            var result = new OneDriveTokenInfo()
            {
                AccessToken = driveTokenInfo.AccessToken,
                RefreshToken = driveTokenInfo.RefreshToken,
                CreatedAt = driveTokenInfo.CreatedAt,
                AuthenticationToken = driveTokenInfo.AuthenticationToken,
                ExpiresAt = driveTokenInfo.ExpiresAt,
                TokenType = driveTokenInfo.TokenType,
                Error = driveTokenInfo.Error,
                ExpiresIn = driveTokenInfo.ExpiresIn,
                ErrorDescription = driveTokenInfo.ErrorDescription,
            };
            return result;
        }

        public static DriveTokenInfo ToDriveTokenInfo(this OneDriveTokenInfo oneDriveTokenInfo)
        {
            // The initializer runs after DriveTokenInfo's constructor, so the copied CreatedAt
            // replaces the constructor's DateTime.UtcNow; the error text is written to both Error
            // and error, and the description to both ErrorDescription and error_description.
            var result = new DriveTokenInfo()
            {
                AccessToken= oneDriveTokenInfo.AccessToken,
                RefreshToken = oneDriveTokenInfo.RefreshToken,
                CreatedAt = oneDriveTokenInfo.CreatedAt,
                AuthenticationToken = oneDriveTokenInfo.AuthenticationToken,
                ExpiresAt = oneDriveTokenInfo.ExpiresAt,
                TokenType = oneDriveTokenInfo.TokenType,
                Error = oneDriveTokenInfo.Error,
                error = oneDriveTokenInfo.Error,
                ExpiresIn = oneDriveTokenInfo.ExpiresIn,
                ErrorDescription = oneDriveTokenInfo.ErrorDescription,
                error_description = oneDriveTokenInfo.ErrorDescription
            };
            return result;
        }
    }
}
