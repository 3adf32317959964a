/*
 * Adds the current access token to each outgoing RestSharp request as one parameter whose name,
 * kind and optional format are fixed at construction. The token is read afresh from the owning
 * DriveAuthenticator on every Authenticate call, so a token the callback has replaced is picked up
 * without rebuilding this object.
 */
using System;
using Net.Tortevik.Client.Common.Auth;
using Net.Tortevik.SqlBak.Client.Resources.Data;
using RestSharp;
using RestSharp.Authenticators;

namespace Net.Tortevik.Client.OneDrive4Business.Business.Auth
{
    internal class OAuth2ParameterAuthenticator : IAuthenticator
    {
        /// <summary>
        /// Defaults to an access_token GetOrPost parameter carrying the bare token, with no format.
        /// </summary>
        public OAuth2ParameterAuthenticator(DriveAuthenticator authenticator)
            : this(authenticator, "access_token", ParameterType.GetOrPost, null) { }

        public OAuth2ParameterAuthenticator(DriveAuthenticator authenticator,
                                          string parameterName,
                                          ParameterType parameterType,
                                          string parameterValueFormat)
        {
            Authenticator = authenticator;
            ParameterName = parameterName;
            ParameterType = parameterType;
            ParameterValueFormat = parameterValueFormat;
        }

        public DriveAuthenticator Authenticator { get; }

        public string ParameterName { get; }
        public ParameterType ParameterType { get; }
        public string ParameterValueFormat { get; }

        public void Authenticate(IRestClient client, IRestRequest request)
        {
            ITokenShortInfo tokenInfo = Authenticator.TokenInfo;
            // A missing token stops the request before it is sent, with a NullReferenceException
            // kept as the inner exception.
            if (tokenInfo == null)
                throw new InvalidOperationException(
                    Strings.Wc_AuthenticationError1,
                    new NullReferenceException(Strings.Wc_TokenNullReferenceError));
            // With format "Bearer {0}" and token abc the value is "Bearer abc"; a null or empty
            // format sends the token unchanged.
            var valueFormat = ParameterValueFormat;
            var parameterValue =
                string.IsNullOrEmpty(valueFormat)
                    ? tokenInfo.AccessToken
                    : string.Format(valueFormat, tokenInfo.AccessToken);
            request.AddParameter(ParameterName, parameterValue, ParameterType);
        }
    }
}
