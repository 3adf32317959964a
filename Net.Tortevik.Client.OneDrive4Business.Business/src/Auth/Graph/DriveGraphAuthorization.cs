using System;
using Net.Tortevik.Client.Common.Auth;
using Net.Tortevik.Client.OneDrive.Business.Auth;
using Net.Tortevik.Client.OneDrive.Business.Auth.Graph;
using Net.Tortevik.Client.OneDrive4Business.Business.Auth.Graph.Ext;
using Net.Tortevik.Client.OneDrive4Business.Business.Interaction;
using Net.Tortevik.Client.OneDrive4Business.Business.Model;

namespace Net.Tortevik.Client.OneDrive4Business.Business.Auth.Graph
{
    /// <summary>
    /// Adapter that sends every call to the Graph sign-in client and converts its tokens to
    /// DriveTokenInfo.
    /// </summary>
    public class DriveGraphAuthorization : IDriveAuthorization
    {

        #region Fields

        private readonly IOneDriveAuthorization _oneDriveGraphAuthorization;

        #endregion

        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="DriveGraphAuthorization" /> class.
        /// </summary>
        /// <param name="authData">The authentication data.</param>
        /// <param name="serviceType">The service type.</param>
        public DriveGraphAuthorization(IAuthData authData, OneDriveForBusinessServiceType serviceType)
        {
            // Graph2 picks the public Graph authorization; any other value, Live included, uses
            // OneDriveGraphAuthorization.
            if (serviceType == OneDriveForBusinessServiceType.Graph2)
            {
                _oneDriveGraphAuthorization = new OneDrivePublicGraphAuthorization(authData);
            }
            else
            {
                _oneDriveGraphAuthorization = new OneDriveGraphAuthorization(authData);
            }
        }
        #endregion

        #region Methods

        /// <summary>
        ///     Gets the authorization URI.
        /// </summary>
        /// <param name="state">The request state.</param>
        /// <param name="responseType">The response type.</param>
        /// <param name="displayType">The display type.</param>
        /// <param name="locale">The locale.</param>
        /// <returns>
        ///     Specifies a complete authorization URI to a page, where user can confirm data access for current client.
        /// </returns>
        public Uri GetAuthorizationUri(string state, DriveResponseType responseType = DriveResponseType.Code,
            DriveDisplayType? displayType = null, string locale = null)
        {
            // Casting the display enum relies on OneDriveDisplayType having matching underlying
            // values.
            return _oneDriveGraphAuthorization.GetAuthorizationUri(state, (OneDriveResponseType)responseType, (OneDriveDisplayType?)displayType, locale);
        }

        /// <summary>
        ///     Confirms the authorization.
        /// </summary>
        /// <param name="code">The code.</param>
        public OneDrive4BusinessResponse<DriveTokenInfo> ConfirmAuthorization(string code)
        {
            // Only Data is converted, so a null Data throws here instead of returning an error
            // response.
            var result= _oneDriveGraphAuthorization.ConfirmAuthorization(code).Data.ToDriveTokenInfo();
            return new OneDrive4BusinessResponse<DriveTokenInfo>(result);
        }

        public OneDrive4BusinessResponse<DriveTokenInfo> RefreshToken(DriveTokenInfo tokenInfo)
        {
            // A null token throws when converted, unlike the ArgumentNullException in
            // DriveAuthorization.
            var result = _oneDriveGraphAuthorization.RefreshToken(tokenInfo.ToOneDriveTokenInfo()).Data.ToDriveTokenInfo();
            return new OneDrive4BusinessResponse<DriveTokenInfo>(result);
        }

        public OneDrive4BusinessResponse<DriveTokenInfo> RefreshToken(string refreshToken)
        {
            var result = _oneDriveGraphAuthorization.RefreshToken(refreshToken).Data.ToDriveTokenInfo();
            return new OneDrive4BusinessResponse<DriveTokenInfo>(result);
        }

        #endregion
    }
}
