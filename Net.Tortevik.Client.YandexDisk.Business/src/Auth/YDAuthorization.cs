/*
 * Runs the OAuth flow against the host in ServiceDefs.Auth, using the client id, secret, redirect
 * URI and scope from the injected IAuthData. GetAuthorizationUri only builds the address the user
 * is sent to and makes no request. The code that comes back from that step is passed to
 * ConfirmAuthorization, and a later refresh token is passed to RefreshToken. Both token calls POST
 * to the token resource and pass the response to YandexDiskClient.CheckResponseResult before
 * returning the deserialized YDTokenInfo.
 */
using System;
using Net.Tortevik.Client.Common.Auth;
using Net.Tortevik.Client.YandexDisk.Business.Defs;
using Net.Tortevik.SqlBak.Client.Resources.Data;
using RestSharp;

namespace Net.Tortevik.Client.YandexDisk.Business.Auth
{
    public class YDAuthorization
    {
        /// <summary>
        /// A null authData is rejected here, so the methods below read AuthData without a null
        /// check.
        /// </summary>
        public YDAuthorization(IAuthData authData)
        {
            AuthData = authData ?? throw new ArgumentNullException(nameof(authData));
        }

        public IAuthData AuthData { get; }

        public Uri GetAuthorizationUri(string state)
        {
            var authData = AuthData;

            var request = new RestRequest(ServiceDefs.Auth.OAuth2Resource);

            var clientId = authData.ClientId;
            request.AddParameter(ServiceDefs.Auth.ClientIdParameterName, clientId, ParameterType.QueryString)
                .AddParameter(ServiceDefs.Auth.ResponseTypeParameterName, ServiceDefs.Auth.ResponseTypeParameterValue, ParameterType.QueryString)
                .AddParameter(ServiceDefs.Auth.RedirectUriParamterName, authData.RedirectUri, ParameterType.QueryString);
            // Scope is left out when it is null, empty or whitespace, while state below is left
            // out only when it is null or empty.
            if (!string.IsNullOrWhiteSpace(authData.Scope))
                request.AddParameter(ServiceDefs.Auth.ScopeParameterName, authData.Scope, ParameterType.QueryString);

            if (!string.IsNullOrEmpty(state))
                request.AddParameter(ServiceDefs.Auth.StateParameterName, state, ParameterType.QueryString);

            var client = new RestClient(ServiceDefs.Auth.AuthorizeLocation);

            // BuildUri only adds the query string to AuthorizeLocation plus the authorize
            // resource; nothing is sent over the network.
            var result = client.BuildUri(request);

            return result;
        }

        public YDTokenInfo ConfirmAuthorization(string code)
        {
            // The check runs before any request, so an empty code fails locally with an
            // ArgumentException instead of making a round trip.
            if (string.IsNullOrEmpty(code))
                throw new ArgumentException(string.Format(Strings.StringArgumentNullOrEmptyError1, nameof(code)), nameof(code));

            var authData = AuthData;

            var request = new RestRequest(ServiceDefs.Auth.TokenResource, Method.POST);

            // No ParameterType is given, so for this POST RestSharp sends these as form fields in
            // the body rather than in the query string.
            request.AddParameter(ServiceDefs.Auth.GrantTypeParameterName, ServiceDefs.Auth.GrantTypeParameterValue)
                .AddParameter(ServiceDefs.Auth.CodeParameterName, code)
                .AddParameter(ServiceDefs.Auth.ClientIdParameterName, authData.ClientId)
                .AddParameter(ServiceDefs.Auth.ClientSecretParameterName, authData.ClientSecret);

            var client = new RestClient(ServiceDefs.Auth.AuthorizeLocation);

            var response = client.Execute<YDTokenInfo>(request);

            YandexDiskClient.CheckResponseResult(response);

            return response.Data;
        }

        public YDTokenInfo RefreshToken(string refreshToken)
        {
            if (string.IsNullOrEmpty(refreshToken))
                throw new ArgumentException(string.Format(Strings.StringArgumentNullOrEmptyError1, nameof(refreshToken)), nameof(refreshToken));

            var authData = AuthData;

            var request = new RestRequest(ServiceDefs.Auth.TokenResource, Method.POST);

            // This has the same shape as the authorization-code exchange, but the grant type value
            // is refresh_token and the token goes in the refresh_token field.
            request.AddParameter(ServiceDefs.Auth.GrantTypeParameterName, ServiceDefs.Auth.RefreshTokenGrantTypeParameterValue)
                .AddParameter(ServiceDefs.Auth.RefreshTokenParameterName, refreshToken)
                .AddParameter(ServiceDefs.Auth.ClientIdParameterName, authData.ClientId)
                .AddParameter(ServiceDefs.Auth.ClientSecretParameterName, authData.ClientSecret);

            var client = new RestClient(ServiceDefs.Auth.AuthorizeLocation);

            var response = client.Execute<YDTokenInfo>(request);

            YandexDiskClient.CheckResponseResult(response);

            return response.Data;
        }
    }
}
