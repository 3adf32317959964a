/*
 * Runs the authorization-code flow against the Live sign-in host in
 * ServiceDefs.Auth.OAuthLocation. AccountClient lazily creates one RestClient that all calls on an
 * instance share. That client builds the sign-in address from query parameters and posts the form
 * bodies of both token requests. The token requests validate their arguments first, accept only
 * HTTP 200, and give OneDriveResponse a callback that stamps the token with local creation and
 * expiry times. FormEncode escapes the values placed in those bodies.
 */
using System;
using System.Text;
using Net.Tortevik.Client.Common.Auth;
using Net.Tortevik.Client.OneDrive.Business.Service;
using Net.Tortevik.Client.OneDrive.Business.Interaction;
using Net.Tortevik.SqlBak.Client.Resources.Data;
using SqlBak.Data.Common.Meta;
using RestSharp;
using System.Net;
using Net.Tortevik.Client.OneDrive.Business.Defs;

namespace Net.Tortevik.Client.OneDrive.Business.Auth
{
    public class OneDriveAuthorization: IOneDriveAuthorization
    {
        #region Fields

        /// <summary>
        /// Volatile, so a thread that sees a non-null value outside the lock also sees a fully
        /// built client.
        /// </summary>
        private volatile IRestClient _accountClient;
        /// <summary>
        /// Lock taken only while AccountClient creates the client.
        /// </summary>
        private readonly object _syncRoot;

        #endregion Fields

        #region Constructors, Destructors, Dispose

        public OneDriveAuthorization(IAuthData authData)
        {
            _syncRoot = new object();
            AuthData = authData;
        }

        #endregion Constructors, Destructors, Dispose

        #region Properties, Indexers

        public IAuthData AuthData
        {
            get;
            private set;
        }

        /// <summary>
        /// Double-checked creation: the outer check skips the lock once the client exists, and the
        /// inner check stops two threads that both saw null from building two clients.
        /// OAuthLocation is read only on first use, so a later change to it does not affect an
        /// existing instance.
        /// </summary>
        protected IRestClient AccountClient
        {
            get
            {
                if(_accountClient == null)
                {
                    lock(_syncRoot)
                    {
                        if(_accountClient == null)
                        {
                            _accountClient = new RestClient(ServiceDefs.Auth.OAuthLocation);
                        }
                    }
                }

                return _accountClient;
            }
        }

        #endregion Properties, Indexers

        #region Methods, Operators

        // Authorization
        public Uri GetAuthorizationUri(string state, OneDriveResponseType responseType = OneDriveResponseType.Code, OneDriveDisplayType? displayType = null, string locale = null)
        {
            // Reads the member's StringValue text; for example, Code gives "code".
            string responseTypeValue = responseType.GetStringValue();

            // The resource is relative to AccountClient's base address, and every value is added
            // as a query parameter, which RestSharp escapes when BuildUri runs.
            RestRequest request = new RestRequest(ServiceDefs.Auth.AuthorizationResource, Method.GET);
            request.AddParameter(ServiceDefs.Auth.ClientIdParameterName, AuthData.ClientId, ParameterType.QueryString);
            request.AddParameter(ServiceDefs.Auth.ResponseTypeParameterName, responseTypeValue, ParameterType.QueryString);
            request.AddParameter(ServiceDefs.Auth.ScopeParameterName, AuthData.Scope, ParameterType.QueryString);
            request.AddParameter(ServiceDefs.Auth.RedirectUriParameterName, AuthData.RedirectUri, ParameterType.QueryString);

            // Display, locale and state are optional and are left out entirely when null or empty;
            // display Popup adds display=popup.
            if(displayType.HasValue)
            {
                string displayValue = displayType.Value.GetStringValue();

                request.AddParameter(ServiceDefs.Auth.DisplayParameterName, displayValue, ParameterType.QueryString);
            }

            if(!string.IsNullOrEmpty(locale))
            {
                request.AddParameter(ServiceDefs.Auth.LocaleParameterName, locale, ParameterType.QueryString);
            }

            if(!string.IsNullOrEmpty(state))
            {
                request.AddParameter(ServiceDefs.Auth.StateParameterName, state, ParameterType.QueryString);
            }

            // Joins the base address, the resource and the query into one address; no request is
            // sent.
            return AccountClient.BuildUri(request);
        }

        public OneDriveResponse<OneDriveTokenInfo> ConfirmAuthorization(string code)
        {
            // A null or empty code fails before any network call, with an ArgumentException that
            // names the parameter.
            if(string.IsNullOrEmpty(code))
            {
                throw new ArgumentException(string.Format(Strings.StringArgumentNullOrEmptyError1, "code"), "code");
            }

            IAuthData authData = this.AuthData;

            // Evaluates to authorization_code.
            string grantTypeValue = OneDriveGrantType.AuthorizationCode.GetStringValue();

            RestRequest request = new RestRequest(ServiceDefs.Auth.TokenResource, Method.POST);

            // The redirect address, secret and code are URL-encoded so a value holding '&' or '='
            // stays inside its own field.
            StringBuilder bodyBuilder = new StringBuilder();
            // client_id is written as stored, while the other values pass through FormEncode.
            bodyBuilder.AppendFormat("{0}={1}", ServiceDefs.Auth.ClientIdParameterName, authData.ClientId)
                       .Append("&")
                       .AppendFormat("{0}={1}", ServiceDefs.Auth.RedirectUriParameterName, FormEncode(authData.RedirectUri))
                       .Append("&")
                       .AppendFormat("{0}={1}", ServiceDefs.Auth.ClientSecretParameterName, FormEncode(authData.ClientSecret))
                       .Append("&")
                       .AppendFormat("{0}={1}", ServiceDefs.Auth.CodeParameterName, FormEncode(code))
                       .Append("&")
                       .AppendFormat("{0}={1}", ServiceDefs.Auth.GrantTypeParameterName, grantTypeValue);

            // The content type is passed as the name, so RestSharp sends the text as the raw body
            // with that content type.
            request.AddParameter(new Parameter
                                     {
                                         Type = ParameterType.RequestBody,
                                         Name = "application/x-www-form-urlencoded",
                                         Value = bodyBuilder.ToString()
                                     });

            // Only 200 counts as success. The callback runs SetCurrentCreatedTime, so CreatedAt
            // and ExpiresAt reflect when this answer arrived.
            OneDriveResponse<OneDriveTokenInfo> response = new OneDriveResponse<OneDriveTokenInfo>(
                RequestHandler.Request<OneDriveTokenInfo>
                    (AccountClient,
                    request,
                    successHttpStatusCodes: new[] { HttpStatusCode.OK }),
                (OneDriveTokenInfo t) => t.SetCurrentCreatedTime());

            return response;
        }

        public OneDriveResponse<OneDriveTokenInfo> RefreshToken(OneDriveTokenInfo tokenInfo)
        {
            if(tokenInfo == null)
            {
                throw new ArgumentNullException("tokenInfo");
            }

            // If the object holds a null or empty refresh token, the string overload rejects it.
            return RefreshToken(tokenInfo.RefreshToken);
        }

        public OneDriveResponse<OneDriveTokenInfo> RefreshToken(string refreshToken)
        {
            // A null or empty token is rejected before any request, the same way
            // ConfirmAuthorization rejects its code.
            if(string.IsNullOrEmpty(refreshToken))
            {
                throw new ArgumentException(
                    string.Format(Strings.StringArgumentNullOrEmptyError1, "refreshToken"),
                    "refreshToken");
            }

            IAuthData authData = this.AuthData;

            string grantTypeValue = OneDriveGrantType.RefreshToken.GetStringValue();

            RestRequest request = new RestRequest(ServiceDefs.Auth.TokenResource, Method.POST);
            // Same form body as ConfirmAuthorization, carrying the refresh token in
            // place of the code.
            request.AddParameter(
                "application/x-www-form-urlencoded",
                string.Format("{0}={1}&{2}={3}&{4}={5}&{6}={7}&{8}={9}",
                              ServiceDefs.Auth.ClientIdParameterName,
                              authData.ClientId,
                              ServiceDefs.Auth.RedirectUriParameterName,
                              FormEncode(authData.RedirectUri),
                              ServiceDefs.Auth.ClientSecretParameterName,
                              FormEncode(authData.ClientSecret),
                              ServiceDefs.Auth.RefreshTokenParameterName,
                              FormEncode(refreshToken),
                              ServiceDefs.Auth.GrantTypeParameterName,
                              grantTypeValue),
                ParameterType.RequestBody);

            OneDriveResponse<OneDriveTokenInfo> response = new OneDriveResponse<OneDriveTokenInfo>(
                RequestHandler.Request<OneDriveTokenInfo>
                    (AccountClient,
                    request,
                    successHttpStatusCodes: new[] { HttpStatusCode.OK }),
                (OneDriveTokenInfo t) =>
                    {
                        t.SetCurrentCreatedTime();
                        // If the answer carries no new refresh token, the one just used is kept,
                        // so the returned token can be refreshed again.
                        if(string.IsNullOrEmpty(t.RefreshToken))
                        {
                            t.RefreshToken = refreshToken;
                        }
                    });

            return response;
        }

        /// <summary>
        /// Converts any value to text and escapes it. Null or empty input yields an empty string,
        /// and "a b&amp;c" becomes a%20b%26c, so spaces and separators cannot break the form body.
        /// </summary>
        private static string FormEncode(object value)
        {
            string valueText = Convert.ToString(value);
            return string.IsNullOrEmpty(valueText) ? string.Empty : Uri.EscapeDataString(valueText);
        }

        #endregion Methods, Operators
    }
}
