/*
 * Adds an OAuth access token to each outgoing RestSharp request as a named parameter. The token
 * comes from OneDriveAuthenticator.TokenInfo, which is read again on every Authenticate call. An
 * optional format string can wrap the raw token before it is added.
 */
namespace Net.Tortevik.Client.OneDrive.Business.Auth
{
    using RestSharp;
    using RestSharp.Authenticators;
    using Common.Auth;
    using Strings = SqlBak.Client.Resources.Data.Strings;

    internal class OAuth2ParameterAuthenticator : IAuthenticator
    {
        /// <summary>
        /// By default the bare token is sent as a GET-or-POST parameter named access_token, with no
        /// format applied.
        /// </summary>
        public OAuth2ParameterAuthenticator(OneDriveAuthenticator authenticator)
            : this(authenticator, "access_token", ParameterType.GetOrPost, null)
        {
        }

        public OAuth2ParameterAuthenticator(OneDriveAuthenticator authenticator, string parameterName, ParameterType parameterType, string parameterValueFormat)
        {
            Authenticator = authenticator;
            ParameterName = parameterName;
            ParameterType = parameterType;
            ParameterValueFormat = parameterValueFormat;
        }

        public OneDriveAuthenticator Authenticator { get; }

        public string ParameterName { get; }

        public ParameterType ParameterType { get; }

        public string ParameterValueFormat { get; }

        public void Authenticate(IRestClient client, IRestRequest request)
        {
            var tokenInfo = Authenticator.TokenInfo;

            // A missing token stops the request before any parameter is added, and the inner
            // exception names the null token as the cause.
            if (tokenInfo == null)
            {
                throw new System.InvalidOperationException(Strings.Wc_AuthenticationError1, new System.NullReferenceException(Strings.Wc_TokenNullReferenceError));
            }

            var valueFormat = ParameterValueFormat;
            // With the format "Bearer {0}" and token T, the value becomes "Bearer T". A null or
            // empty format passes the token through unchanged.
            var value = string.IsNullOrEmpty(valueFormat) ? tokenInfo.AccessToken : string.Format(valueFormat, tokenInfo.AccessToken);

            request.AddParameter(ParameterName, value, ParameterType);
        }
    }
}
