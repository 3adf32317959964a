/*
 * Pairs a token callback with an authenticator that the supplied factory builds around this
 * instance, so requests can fetch tokens on demand.
 */
using NLog;
using RestSharp.Authenticators;
using System;

namespace Net.Tortevik.Client.Common.Auth
{
    public class ServiceAuthenticator
    {
        public ServiceAuthenticator(Func<bool, ITokenShortInfo> getTokenInfo, Func<ServiceAuthenticator, RestAuthenticator> createRestAuth)
        {
            if (getTokenInfo == null) throw new ArgumentNullException("getTokenInfo");
            if (createRestAuth == null) throw new ArgumentNullException("createRestAuth");

            GetTokenInfo = getTokenInfo;
            // GetTokenInfo is assigned first because the factory receives this during construction
            // and may already call it.
            RestAuthenticator = createRestAuth(this);
        }

        public Func<bool, ITokenShortInfo> GetTokenInfo { get; }

        /// <summary>
        /// Calls the callback with false on every read; nothing is cached here.
        /// </summary>
        public ITokenShortInfo TokenInfo { get { return GetTokenInfo(false); } }

        public IAuthenticator RestAuthenticator { get; set; }
    }
}
