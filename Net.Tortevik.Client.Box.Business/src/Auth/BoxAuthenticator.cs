using System;
using RestSharp.Authenticators;
using Net.Tortevik.Client.Common.Auth;

namespace Net.Tortevik.Client.Box.Business.Auth {

    /// <summary>
    /// getTokenInfo receives false on every read made through TokenInfo, and true when the service
    /// rejected the token and a new one is needed.
    /// </summary>
    public class BoxAuthenticator {

        public BoxAuthenticator(Func<bool, ITokenShortInfo> getTokenInfo) {
            GetTokenInfo = getTokenInfo;

            // Sends the token as the header "Authorization: Bearer <token>".
            RestAuthenticator = new OAuth2ParameterAuthenticator(this, "Authorization", RestSharp.ParameterType.HttpHeader, "Bearer {0}");
        }

        public Func<bool, ITokenShortInfo> GetTokenInfo { get; }

        public ITokenShortInfo TokenInfo => GetTokenInfo?.Invoke(false);

        internal IAuthenticator RestAuthenticator { get; }
    }
}
