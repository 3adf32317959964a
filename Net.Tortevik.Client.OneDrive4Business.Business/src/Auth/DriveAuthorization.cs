/*
 * Runs the OAuth authorization-code exchange directly against the sign-in service over RestSharp,
 * using the client id, redirect address and resource from the IAuthData passed in.
 * GetAuthorizationUri only builds the address of the consent page and sends nothing. The caller
 * then passes the code that comes back to the redirect address to ConfirmAuthorization, and later
 * keeps the session alive with RefreshToken. Both token calls POST a hand-built form body through
 * RequestHandler.Request and pass OneDrive4BusinessResponse an action that stamps creation and
 * expiry times. All requests share one RestClient per instance, created on first use.
 */
using RestSharp;
using SqlBak.Data.Common.Meta;
using System;
using System.Net;
using Net.Tortevik.Client.Common.Auth;
using Net.Tortevik.Client.OneDrive4Business.Business.Defs;
using Net.Tortevik.Client.OneDrive4Business.Business.Interaction;
using Net.Tortevik.Client.OneDrive4Business.Business.Service;
using Net.Tortevik.SqlBak.Client.Resources.Data;

namespace Net.Tortevik.Client.OneDrive4Business.Business.Auth
{
    /// <summary>
    /// One of two IDriveAuthorization implementations; DriveGraphAuthorization forwards the same
    /// calls to a graph authorization instead.
    /// </summary>
    public class DriveAuthorization : IDriveAuthorization
    {

        #region Fields

        /// <summary>
        /// Null until AccountClient first runs; volatile so a thread that skips the lock still
        /// reads the published client.
        /// </summary>
        private volatile IRestClient _accountClient;

        /// <summary>
        /// Guards only the one-time creation of _accountClient.
        /// </summary>
        private readonly object _syncRoot;

        #endregion

        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="DriveAuthorization" /> class.
        /// </summary>
        /// <param name="authData">The auth data.</param>
        public DriveAuthorization(IAuthData authData)
        {
            _syncRoot = new object();
            AuthData = authData;
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Gets the authentication data.
        /// </summary>
        /// <value>
        ///     The authentication data.
        /// </value>
        public IAuthData AuthData { get; }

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
            DriveDisplayType? displayType = null,
            string locale = null)
        {
            IAuthData authData = AuthData;
            // Reads the StringValue attribute of the enum member, so the default Code yields code
            // for response_type.
            var responseValue = StringValueAttribute.GetStringValue(responseType, null);

            var request = new RestRequest(ServiceDefs.Auth.AuthorizationResource);
            // client_id, response_type and redirect_uri are always present; RestSharp places them
            // in the query of the built address.
            request.AddParameter(ServiceDefs.Auth.ClientIdParameterName, authData.ClientId, ParameterType.QueryString)
                .AddParameter(ServiceDefs.Auth.ResponseTypeParameterName, responseValue, ParameterType.QueryString)
                .AddParameter(ServiceDefs.Auth.RedirectUriParameterName, authData.RedirectUri,
                    ParameterType.QueryString);


            // Optional parameters are added only when given, so a null display, or a null or empty
            // locale or state, leaves that key out entirely.
            if (displayType.HasValue)
            {
                string displayValue = StringValueAttribute.GetStringValue(displayType.Value, null);
                request.AddParameter(ServiceDefs.Auth.DisplayParameterName, displayValue, ParameterType.QueryString);
            }

            if (!string.IsNullOrEmpty(locale))
            {
                request.AddParameter(ServiceDefs.Auth.LocaleParameterName, locale, ParameterType.QueryString);
            }

            if (!string.IsNullOrEmpty(state))
            {
                request.AddParameter(ServiceDefs.Auth.StateParameterName, state, ParameterType.QueryString);
            }

            // BuildUri joins OAuthLocation, the authorize resource and the query without sending
            // anything; a default call with state s gives
            // common/oauth2/authorize?client_id=...&response_type=code&redirect_uri=...&state=s
            // under that base.
            return AccountClient.BuildUri(request);
        }

        /// <summary>
        ///     Confirms the authorization.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <exception cref="System.ArgumentException">
        /// </exception>
        public OneDrive4BusinessResponse<DriveTokenInfo> ConfirmAuthorization(string code)
        {
            // Rejects a null or empty code before any network call.
            if (string.IsNullOrEmpty(code))
            {
                throw new ArgumentException(string.Format(Strings.StringArgumentNullOrEmptyError1, "code"), "code");
            }

            var authData = AuthData;
            var grantType = StringValueAttribute.GetStringValue(DriveGrantType.AuthorizationCode, null);

            // POST to the token resource, through the same client as the authorize page.
            var request = new RestRequest(ServiceDefs.Auth.TokenResource, Method.POST);
            var content = new System.Text.StringBuilder();
            // The form body is joined by hand; the redirect address and code are URL encoded so
            // '&', '=' or '+' in them stay inside their own fields.
            content.AppendFormat("{0}={1}", ServiceDefs.Auth.ClientIdParameterName, authData.ClientId)
                .Append("&")
                .AppendFormat("{0}={1}", ServiceDefs.Auth.RedirectUriParameterName, Uri.EscapeDataString(authData.RedirectUri))
                .Append("&")
                .AppendFormat("{0}={1}", ServiceDefs.Auth.CodeParameterName, Uri.EscapeDataString(code))
                .Append("&")
                .AppendFormat("{0}={1}", ServiceDefs.Auth.GrantTypeParameterName, grantType)
                .Append("&")
                .AppendFormat("{0}={1}", ServiceDefs.Auth.EndPointParameterName, authData.EndPointResource);
            // A RequestBody parameter uses its Name as the content type, so the form string is
            // sent as the body with that header.
            request.AddParameter(new Parameter
            {
                Type = ParameterType.RequestBody,
                Name = "application/x-www-form-urlencoded",
                Value = content.ToString()
            });

            // Only HTTP 200 is passed as the expected status; how other statuses are handled is up
            // to RequestHandler.
            var result = RequestHandler.Request<DriveTokenInfo>(AccountClient, request,
                    httpStatusCodes: HttpStatusCode.OK)
                            ;
            // SetCurrentCreatedTime sets CreatedAt to now and ExpiresAt to CreatedAt plus
            // ExpiresIn seconds; with ExpiresIn 3600, a token stamped at 10:00 UTC expires at
            // 11:00 UTC.
            return new OneDrive4BusinessResponse<DriveTokenInfo>(result, (t) => t.SetCurrentCreatedTime());
        }

        public OneDrive4BusinessResponse<DriveTokenInfo> RefreshToken(DriveTokenInfo tokenInfo)
        {
            // A null token info throws here; an empty RefreshToken inside it is caught by the
            // string overload's check.
            if (tokenInfo == null)
            {
                throw new ArgumentNullException("tokenInfo");
            }

            return RefreshToken(tokenInfo.RefreshToken);
        }

        public OneDrive4BusinessResponse<DriveTokenInfo> RefreshToken(string refreshToken)
        {
            if (string.IsNullOrEmpty(refreshToken))
            {
                throw new ArgumentException(string.Format(Strings.StringArgumentNullOrEmptyError1, "refreshToken"),
                    "refreshToken");
            }

            var authData = AuthData;
            // refresh_token grant; the form's refresh_token field and this grant value share the
            // same text but fill different fields.
            var grantType = StringValueAttribute.GetStringValue(DriveGrantType.RefreshToken, null);

            var request = new RestRequest(ServiceDefs.Auth.TokenResource, Method.POST);
            // Same hand-built form body as ConfirmAuthorization, with refresh_token in place of
            // code.
            request.AddParameter("application/x-www-form-urlencoded", string.Format("{0}={1}&{2}={3}&{4}={5}&{6}={7}&{8}={9}", ServiceDefs.Auth.ClientIdParameterName, authData.ClientId, ServiceDefs.Auth.RedirectUriParameterName, Uri.EscapeDataString(authData.RedirectUri), ServiceDefs.Auth.RefreshTokenParameterName, Uri.EscapeDataString(refreshToken), ServiceDefs.Auth.GrantTypeParameterName, grantType, ServiceDefs.Auth.EndPointParameterName, authData.EndPointResource), ParameterType.RequestBody);
            var result = RequestHandler.Request<DriveTokenInfo>(AccountClient, request,
                    httpStatusCodes: HttpStatusCode.OK)
                ;
            return new OneDrive4BusinessResponse<DriveTokenInfo>(result, (t) =>
            {
                t.SetCurrentCreatedTime();
                // When the response carries no refresh token, the one just sent is kept, so the
                // returned token info can still be refreshed later; a reply holding only an access
                // token thus keeps the caller's refresh token.
                if (string.IsNullOrEmpty(t.RefreshToken))
                {
                    t.RefreshToken = refreshToken;
                }
            });
        }

        #endregion

        #region Utility Properties

        /// <summary>
        ///     Gets the account client.
        /// </summary>
        /// <value>
        ///     The account client.
        /// </value>
        protected IRestClient AccountClient
        {
            get
            {
                // Double-checked creation: the outer test skips the lock once the client exists,
                // and the inner test stops two threads that both saw null from each creating a
                // client.
                if (_accountClient == null)
                {
                    lock (_syncRoot)
                    {
                        if (_accountClient == null)
                        {
                            // OAuthLocation and the user agent are read once here; later changes
                            // to OAuthLocation do not reach a client already created.
                            _accountClient = new RestClient(ServiceDefs.Auth.OAuthLocation)
                            {
                                UserAgent = OneDrive4BusinessClient.GetUserAgent()
                            };
                        }
                    }
                }

                return _accountClient;
            }
        }

        #endregion
    }
}
