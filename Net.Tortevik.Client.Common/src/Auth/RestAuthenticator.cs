using RestSharp;
using RestSharp.Authenticators;

namespace Net.Tortevik.Client.Common.Auth
{
    /// <summary>
    /// RestSharp authenticator that reads its token through the service authenticator.
    /// </summary>
    public abstract class RestAuthenticator : IAuthenticator
    {
        protected RestAuthenticator(ServiceAuthenticator serviceAuthenticator)
        {
            ServiceAuthenticator = serviceAuthenticator;
        }

        public ServiceAuthenticator ServiceAuthenticator { get; }

        public abstract void Authenticate(IRestClient client, IRestRequest request);
    }
}
