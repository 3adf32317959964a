/*
 * Puts the current access token into the request's Authorization header. The token comes from the
 * service authenticator passed to the base class, and any Authorization header already on the
 * request is replaced.
 */
using System;
using System.Linq;

using RestSharp;
using RestSharp.Authenticators;

using Net.Tortevik.SqlBak.Client.Resources.Data;

using Net.Tortevik.Client.Common.Auth;

using NLog;

namespace Net.Tortevik.Client.Box.Business.Auth {
    public class OAuth2HeaderAuthenticator : RestAuthenticator {
        public const string AuthorizationHeaderName = "Authorization";

        public OAuth2HeaderAuthenticator(ServiceAuthenticator serviceAuthenticator) : base(serviceAuthenticator) {
        }

        public override void Authenticate(IRestClient client, IRestRequest request) {
            Log.Debug("{0}. BaseUrl: \"{1}\"; Resource: \"{2}\"", nameof(this.Authenticate), client.BaseUrl, request.Resource);
            ITokenShortInfo tokenInfo = this.ServiceAuthenticator.TokenInfo;
            // Without a token no header can be built, so the request fails here instead of going
            // out unauthenticated.
            if (null == tokenInfo) {
                throw new InvalidOperationException(string.Format(Strings.Wc_AuthenticationError1, Strings.Wc_BoxComServiceName),
                    new NullReferenceException(Strings.Wc_TokenNullReferenceError));
            }
            // Without this step, authenticating the same request twice would leave it with two
            // Authorization parameters.
            RemoveOldAuth(request);
            // TokenType "Bearer" and AccessToken "abc" give "Bearer abc".
            string parameterValue = $"{tokenInfo.TokenType} {tokenInfo.AccessToken}";
            request.AddParameter(AuthorizationHeaderName, parameterValue, ParameterType.HttpHeader);
        }

        private static void RemoveOldAuth(IRestRequest request) {
            // The name match is case-sensitive, and only the first matching parameter is removed.
            Parameter authHeader = request.Parameters.FirstOrDefault(parameter => parameter.Name.Equals(AuthorizationHeaderName));
            if (null != authHeader) request.Parameters.Remove(authHeader);
        }

        static NLog.Logger Log => NLog.LogManager.GetCurrentClassLogger();
    }
}
