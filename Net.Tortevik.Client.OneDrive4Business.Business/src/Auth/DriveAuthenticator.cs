/*
 * Wraps a token-supplying callback and builds, once at construction, the RestSharp authenticator
 * that reads the token back through this object on every request.
 */
using System;
using Net.Tortevik.Client.Common.Auth;
using RestSharp;
using RestSharp.Authenticators;

namespace Net.Tortevik.Client.OneDrive4Business.Business.Auth
{
    public class DriveAuthenticator
    {
        public DriveAuthenticator(Func<bool, ITokenShortInfo> getTokenInfo)
        {
            GetTokenInfo = getTokenInfo;
            RestAuthenticator = new OAuth2ParameterAuthenticator(this, "Authorization", ParameterType.HttpHeader, "Bearer {0}");
        }

        internal IAuthenticator RestAuthenticator { get; private set; }

        public Func<bool, ITokenShortInfo> GetTokenInfo { get; }

        /// <summary>
        /// Calls the callback with false; yields null when no callback was given.
        /// </summary>
        public ITokenShortInfo TokenInfo => GetTokenInfo?.Invoke(false);
    }
}
