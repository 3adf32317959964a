/*
 * Runs the OAuth 2.0 authorization-code flow against the Graph sign-in host named by
 * ServiceDefs.Auth.GraphOAuthLocation. GetAuthorizationUri builds the address the user opens in a
 * browser. The code sent back to the redirect address goes to ConfirmAuthorization, and the
 * refresh token from that answer is later passed to RefreshToken. Both token calls post a form
 * body to the same token path and stamp the answer with local creation and expiry times. Every
 * method reads AuthData, which is assigned only in the constructor.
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
    public class OneDriveGraphAuthorization : IOneDriveAuthorization
    {
        #region Fields

        private readonly object _syncRoot;

        #endregion

        public IAuthData AuthData { get; private set; }

        /// <summary>
        ///  Ctor for new Graph API 
        /// </summary>
        public OneDriveGraphAuthorization(IAuthData authData)
        {
            _syncRoot = new object();
            this.AuthData = authData;
        }

        public Uri GetAuthorizationUri(string state, OneDriveResponseType responseType = OneDriveResponseType.Code, OneDriveDisplayType? displayType = null, string locale = null)
        {
            // Display type and locale parameters are accepted but never added to this
            // address.
            string url = "https://login.microsoftonline.com/common/oauth2/v2.0/authorize";
            url = Defs.ServiceDefs.Auth.GraphOAuthLocation + new Uri(url).AbsolutePath;

            // Client id, scope and redirect address are appended exactly as stored in AuthData; of
            // the query values, only the state below goes through Uri.EscapeDataString.
            string request = "client_id=" + AuthData.ClientId + "&scope=" + AuthData.Scope +"&response_type=" + responseType.GetStringValue() + "&redirect_uri=" + AuthData.RedirectUri;

            // prompt=select_account is always sent, whatever the caller passes.
            request += "&prompt=select_account";

            if (!string.IsNullOrEmpty(state))
            {
                // A null or empty state adds no parameter; any other state is escaped, so "a&b" is
                // sent as a%26b and cannot split the query.
                request += "&state=" + Uri.EscapeDataString(state);
            }

            // return graph api url
            return new Uri(url + "?" + request);   
        }

        public OneDriveResponse<OneDriveTokenInfo> ConfirmAuthorization(string code)
        {

            // The path is relative to the base address that is set on the client below.
            RestRequest request = new RestRequest("common/oauth2/v2.0/token", Method.POST);

            StringBuilder bodyBuilder = new StringBuilder();
            bodyBuilder.AppendFormat("{0}={1}", "client_id", AuthData.ClientId)
                       .Append("&")
                       .AppendFormat("{0}={1}", "redirect_uri", AuthData.RedirectUri)
                       .Append("&")
                       .AppendFormat("{0}={1}", "code", Uri.EscapeDataString(code ?? string.Empty))
                       .Append("&")
                       .AppendFormat("{0}={1}", "grant_type", "authorization_code");

            // The secret is sent only when it holds non-whitespace text, so an AuthData without
            // one posts just the four fields above.
            if (!string.IsNullOrWhiteSpace(AuthData.ClientSecret))
            {
                bodyBuilder
                    .Append("&")
                    .AppendFormat("{0}={1}", "client_secret", Uri.EscapeDataString(AuthData.ClientSecret));
            }

            // The content type is used as the parameter name, so RestSharp posts the built text as
            // the raw form body rather than as separate fields.
            request.AddParameter(new Parameter
            {
                Type = ParameterType.RequestBody,
                Name = "application/x-www-form-urlencoded",
                Value = bodyBuilder.ToString()
            });

            RestClient client = new RestClient("https://login.microsoftonline.com");
            // This replaces the address given to the constructor, so the token request goes to
            // GraphOAuthLocation joined with common/oauth2/v2.0/token.
            client.BaseUrl = new Uri(Defs.ServiceDefs.Auth.GraphOAuthLocation);

            // Only HTTP 200 counts as success; the third argument is a delegate that always
            // returns false.
            OneDriveResponse<OneDriveTokenInfo> response = new OneDriveResponse<OneDriveTokenInfo>(
                RequestHandler.Request<OneDriveTokenInfo>
                    (client,
                    request,
                    () => { return false; },
                    successHttpStatusCodes: new[] { HttpStatusCode.OK }));

            response.Data.CreatedAt = DateTime.UtcNow;
            // ExpiresAt is the current UTC time plus the server's ExpiresIn seconds, so ExpiresIn
            // 3600 puts it one hour after this call. CreatedAt and ExpiresAt each read the clock
            // separately, so the gap between them can slightly exceed ExpiresIn.
            response.Data.ExpiresAt = DateTime.UtcNow.AddSeconds(response.Data.ExpiresIn);

            return response;

        }

        public OneDriveResponse<OneDriveTokenInfo> RefreshToken(OneDriveTokenInfo tokenInfo)
        {
            // tokenInfo is dereferenced here, so a null argument fails before any request is
            // built.
            return this.RefreshToken(tokenInfo.RefreshToken);
        }

        public OneDriveResponse<OneDriveTokenInfo> RefreshToken(string refreshToken)
        {
            RestRequest request = new RestRequest("common/oauth2/v2.0/token", Method.POST);

            StringBuilder bodyBuilder = new StringBuilder();
            // Unlike ConfirmAuthorization, this always includes client_secret, sent as an empty
            // value when AuthData has none; a null refresh token also becomes an empty value.
            bodyBuilder.AppendFormat("{0}={1}", "client_id", AuthData.ClientId)
                       .Append("&")
                       .AppendFormat("{0}={1}", "redirect_uri", AuthData.RedirectUri)
                       .Append("&")
                       .AppendFormat("{0}={1}", "client_secret", Uri.EscapeDataString(AuthData.ClientSecret ?? string.Empty))
                       .Append("&")
                       .AppendFormat("{0}={1}", "refresh_token", Uri.EscapeDataString(refreshToken ?? string.Empty))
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
