/*
 * Runs the same Graph authorization-code flow as OneDriveGraphAuthorization against the host in
 * ServiceDefs.Auth.GraphOAuthLocation, but neither token request carries a client secret.
 * GetAuthorizationUri produces the sign-in address. ConfirmAuthorization trades the returned code
 * for tokens, and RefreshToken trades a refresh token for new ones. Both token calls stamp each
 * answer with local creation and expiry times. Client id, scope and redirect address all come from
 * the AuthData given to the constructor.
 */
using Net.Tortevik.Client.Common.Auth;
using Net.Tortevik.Client.OneDrive.Business.Interaction;
using Net.Tortevik.Client.OneDrive.Business.Service;
using SqlBak.Data.Common.Meta;
using RestSharp;
using System;
using System.Text;
using System.Net;

namespace Net.Tortevik.Client.OneDrive.Business.Auth.Graph
{
    public class OneDrivePublicGraphAuthorization : IOneDriveAuthorization
    {
        #region Fields

        private readonly object _syncRoot;

        #endregion

        public IAuthData AuthData { get; private set; }

        /// <summary>
        ///  Ctor for new Graph API 
        /// </summary>
        public OneDrivePublicGraphAuthorization(IAuthData authData)
        {
            _syncRoot = new object();
            this.AuthData = authData;
        }

        public Uri GetAuthorizationUri(string state, OneDriveResponseType responseType = OneDriveResponseType.Code, OneDriveDisplayType? displayType = null, string locale = null)
        {
            // Display type and locale are ignored; the address is fixed apart from the
            // AuthData values and the state.
            string url = "https://login.microsoftonline.com/common/oauth2/v2.0/authorize";
            // The host of the literal is dropped: GraphOAuthLocation followed by the path
            // /common/oauth2/v2.0/authorize forms the address.
            url = Defs.ServiceDefs.Auth.GraphOAuthLocation + new Uri(url).AbsolutePath;

            // These values are appended as stored; only the state is escaped.
            string request = "client_id=" + AuthData.ClientId + "&scope=" + AuthData.Scope +"&response_type=" + responseType.GetStringValue() + "&redirect_uri=" + AuthData.RedirectUri;

            // A null or empty state is left out; any other state is escaped, so "x y" becomes
            // x%20y.
            if (!string.IsNullOrEmpty(state))
                request += "&state=" + Uri.EscapeDataString(state);

            // prompt=select_account follows the state and is present on every address.
            request += "&prompt=select_account";

            // return graph api url
            return new Uri(url + "?" + request);   
        }

        public OneDriveResponse<OneDriveTokenInfo> ConfirmAuthorization(string code)
        {

            RestRequest request = new RestRequest("common/oauth2/v2.0/token", Method.POST);

            StringBuilder bodyBuilder = new StringBuilder();

            // Sends only four fields: client id, redirect address, the escaped code and the grant
            // type. A null code is sent as an empty value.
            bodyBuilder.AppendFormat("{0}={1}", "client_id", AuthData.ClientId)
                       .Append("&")
                       .AppendFormat("{0}={1}", "redirect_uri", AuthData.RedirectUri)
                       .Append("&")
                       .AppendFormat("{0}={1}", "code", Uri.EscapeDataString(code ?? string.Empty))
                       .Append("&")
                       .AppendFormat("{0}={1}", "grant_type", "authorization_code");

            // The content type doubles as the parameter name, so RestSharp posts the text as the
            // request body.
            request.AddParameter(new Parameter
            {
                Type = ParameterType.RequestBody,
                Name = "application/x-www-form-urlencoded",
                Value = bodyBuilder.ToString()
            });

            RestClient client = new RestClient("https://login.microsoftonline.com");
            // This overwrites the constructor address, so requests go to GraphOAuthLocation joined
            // with the token path.
            client.BaseUrl = new Uri(Defs.ServiceDefs.Auth.GraphOAuthLocation);

            // Only HTTP 200 is accepted as success.
            OneDriveResponse<OneDriveTokenInfo> response = new OneDriveResponse<OneDriveTokenInfo>(
                RequestHandler.Request<OneDriveTokenInfo>
                    (client,
                    request,
                    () => { return false; },
                    successHttpStatusCodes: new[] { HttpStatusCode.OK }));

            response.Data.CreatedAt = DateTime.UtcNow;
            // With ExpiresIn 3600, ExpiresAt falls one hour after the call, in UTC.
            response.Data.ExpiresAt = DateTime.UtcNow.AddSeconds(response.Data.ExpiresIn);

            return response;

        }

        public OneDriveResponse<OneDriveTokenInfo> RefreshToken(OneDriveTokenInfo tokenInfo)
        {
            // A null tokenInfo throws as soon as its RefreshToken is read.
            return this.RefreshToken(tokenInfo.RefreshToken);
        }

        public OneDriveResponse<OneDriveTokenInfo> RefreshToken(string refreshToken)
        {
            RestRequest request = new RestRequest("common/oauth2/v2.0/token", Method.POST);

            StringBuilder bodyBuilder = new StringBuilder();

            // The refresh token is written into the body as passed, and a null one formats as an
            // empty value.
            bodyBuilder.AppendFormat("{0}={1}", "client_id", AuthData.ClientId)
                       .Append("&")
                       .AppendFormat("{0}={1}", "redirect_uri", AuthData.RedirectUri)
                       .Append("&")
                       .AppendFormat("{0}={1}", "refresh_token", refreshToken)
                       .Append("&")
                       .AppendFormat("{0}={1}", "grant_type", "refresh_token");

            request.AddParameter(new Parameter
            {
                Type = ParameterType.RequestBody,
                Name = "application/x-www-form-urlencoded",
                Value = bodyBuilder.ToString()
            });

            RestClient client = new RestClient("https://login.microsoftonline.com");
            client.BaseUrl = new Uri(Defs.ServiceDefs.Auth.GraphOAuthLocation);

            OneDriveResponse<OneDriveTokenInfo> response = new OneDriveResponse<OneDriveTokenInfo>(
                RequestHandler.Request<OneDriveTokenInfo>
                    (client,
                    request,
                    () => { return false; },
                    successHttpStatusCodes: new[] { HttpStatusCode.OK }));

            response.Data.CreatedAt = DateTime.UtcNow;
            response.Data.ExpiresAt = DateTime.UtcNow.AddSeconds(response.Data.ExpiresIn);

            return response;
        }
    }
}
