/*
 * Holds the delegate that yields the current token and one RestSharp authenticator bound to it,
 * which sends the token as an Authorization header of the form "Bearer {token}".
 */
namespace Net.Tortevik.Client.OneDrive.Business.Auth
{
    using System;
    using RestSharp.Authenticators;
    using Common.Auth;

    public class OneDriveAuthenticator
    {
        public OneDriveAuthenticator(Func<bool, ITokenShortInfo> getTokenInfo)
        {
            GetTokenInfo = getTokenInfo;

            RestAuthenticator = new OAuth2ParameterAuthenticator(this, "Authorization", RestSharp.ParameterType.HttpHeader, "Bearer {0}");
        }

        public Func<bool, ITokenShortInfo> GetTokenInfo { get; }

        /// <summary>
        /// The delegate is called with false on every read, so nothing is cached here. A null
        /// delegate yields null.
        /// </summary>
        public ITokenShortInfo TokenInfo => GetTokenInfo?.Invoke(false);

        internal IAuthenticator RestAuthenticator { get; }
    }
}
