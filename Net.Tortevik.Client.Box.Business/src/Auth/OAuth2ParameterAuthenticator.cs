/*
 * Adds a BoxAuthenticator's access token to each request as a named parameter of a chosen
 * RestSharp type. The token is sent either raw or wrapped in a format string.
 */
using RestSharp;
using RestSharp.Authenticators;
using Net.Tortevik.Client.Common.Auth;

namespace Net.Tortevik.Client.Box.Business.Auth {

    public class OAuth2ParameterAuthenticator : IAuthenticator {

        /// <summary>
        /// By default the raw token goes out as a GetOrPost parameter named "AccessToken", the same
        /// name ServiceDefs.Auth.AccessTokenParameterName holds.
        /// </summary>
        public OAuth2ParameterAuthenticator(BoxAuthenticator authenticator) : this(authenticator, "AccessToken", ParameterType.GetOrPost, null) {
        }

        public OAuth2ParameterAuthenticator(BoxAuthenticator authenticator, string parameterName, ParameterType parameterType, string parameterValueFormat) {
            this.Authenticator = authenticator;
            this.ParameterName = parameterName;
            this.ParameterType = parameterType;
            this.ParameterValueFormat = parameterValueFormat;
        }

        public BoxAuthenticator Authenticator { get; private set; }

        public string ParameterName { get; private set; }

        public ParameterType ParameterType { get; private set; }

        public string ParameterValueFormat { get; private set; }

        public void Authenticate(IRestClient client, IRestRequest request) {
            ITokenShortInfo tokenInfo = this.Authenticator.TokenInfo;
            // Throws rather than sending a request without a token.
            if (null == tokenInfo) {
                throw new System.InvalidOperationException(Net.Tortevik.SqlBak.Client.Resources.Data.Strings.Wc_AuthenticationError1, new System.NullReferenceException(Net.Tortevik.SqlBak.Client.Resources.Data.Strings.Wc_TokenNullReferenceError));
            }
            string format = ParameterValueFormat;
            // A null or empty format sends the bare token; format "Bearer {0}" with token "abc"
            // sends "Bearer abc".
            string parameterValue = string.IsNullOrEmpty(format) ? tokenInfo.AccessToken : string.Format(format, tokenInfo.AccessToken);
            request.AddParameter(this.ParameterName, parameterValue, this.ParameterType);
        }
    }
}
