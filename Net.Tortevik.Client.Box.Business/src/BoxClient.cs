/*
 * Runs typed Box requests and hands out REST clients that share the Authenticator's
 * RestAuthenticator. Execute calls the request's own Execute with this client. When that throws
 * InteractionException, RequestError subscribers choose the next step: rethrow, retry, or end with
 * a null result. BoxRestClient is built once and cached, while CreateRestClient builds a new
 * client on each call. IsConnected only checks whether a non-empty access token can be read.
 */
using System;
using Net.Tortevik.Client.Box.Business.Auth;
using Net.Tortevik.Client.Box.Business.Interaction;
using Net.Tortevik.Client.Common.Business;
using NLog;
using RestSharp;

namespace Net.Tortevik.Client.Box.Business
{
    /// <summary>
    ///     Provides methods for operations with Box Service
    /// </summary>
    public class BoxClient
    {
        /// <summary>
        /// Built lazily by BoxRestClient; volatile so a thread reading it outside the lock sees a
        /// fully published client.
        /// </summary>
        private volatile IRestClient _boxRestClient;
        private readonly object _syncRoot;

        public BoxClient(BoxAuthenticator authenticator, string endPoint)
        {
            _syncRoot = new object();
            Authenticator = authenticator;
            ApiLocation = endPoint;
        }

        public event EventHandler<RequestErrorEventArgs> RequestError;

        /// <summary>
        ///     Executes a specified request
        /// </summary>
        /// <typeparam name="T">A type of expected response data</typeparam>
        /// <param name="request">A request</param>
        /// <returns>A response with expected data</returns>
        public BoxResponse<T> Execute<T>(IBoxRequest<T> request) where T : Net.Tortevik.Client.Common.Model.IServiceData, new()
        {
            Log.Debug("Execute");

            BoxResponse<T> res = null;
            RequestErrorAction act;

            // Each pass runs the request once, and success breaks out at once. On failure, Default
            // rethrows the original exception and Retry repeats the loop. Any other action ends
            // the loop with res still null, because res is only assigned by a call that returned.
            do
            {
                try
                {
                    res = request.Execute(this);
                }
                catch (InteractionException e)
                {
                    Log.Debug(e, "Execute");

                    // Handlers may change the action; with no subscribers Default comes back and
                    // the exception is rethrown.
                    act = RaiseRequestError(e, RequestErrorAction.Default);
                    Log.Debug("{0}. NextAction: \"{1}\"", nameof(Execute), act);

                    if (act == RequestErrorAction.Default)
                        throw;

                    continue;
                }
                break;
            } while (act == RequestErrorAction.Retry);

            return res;
        }

        /// <summary>
        /// An instance of <see cref="IRestClient"/>
        /// </summary>
        internal IRestClient BoxRestClient
        {
            get
            {
                // Double-checked locking: the outer check skips the lock once the client exists,
                // and the inner one stops two threads from both creating it. The client keeps the
                // ApiLocation read here, so setting ApiLocation later does not change it.
                if (_boxRestClient == null)
                {
                    lock (_syncRoot)
                    {
                        if (_boxRestClient == null)
                        {
                            _boxRestClient = new RestClient(ApiLocation)
                            {
                                Authenticator = Authenticator.RestAuthenticator,
                                FollowRedirects = true
                            };
                        }
                    }
                }
                return _boxRestClient;
            }
        }

        /// <summary>
        /// Unlike BoxRestClient, returns a fresh client for any base URL on each call and does not
        /// follow redirects.
        /// </summary>
        internal IRestClient CreateRestClient(string baseUrl)
        {
            return new RestClient(baseUrl)
            {
                Authenticator = Authenticator.RestAuthenticator,
                FollowRedirects = false
            };
        }

        /// <summary>
        /// An instance of <see cref="BoxAuthenticator"/>
        /// </summary>
        public BoxAuthenticator Authenticator { get; }

        /// <summary>
        /// An API location
        /// </summary>
        public string ApiLocation { get; set; }

        /// <summary>
        /// Gets a value indicating whether a client is connected
        /// </summary>
        public bool IsConnected
        {
            get
            {
                try
                {
                    // An exception from the token lookup, a null token info or an empty access
                    // token all read as not connected.
                    return !string.IsNullOrEmpty(Authenticator.GetTokenInfo(false)?.AccessToken);
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        private static Logger Log => LogManager.GetCurrentClassLogger();

        /// <summary>
        ///     Raises  <see cref="RequestError" /> event
        /// </summary>
        /// <param name="error">An error</param>
        /// <param name="defAction">Default action to be performed</param>
        /// <returns>A next action to be performed</returns>
        private RequestErrorAction RaiseRequestError(InteractionException error, RequestErrorAction defAction)
        {
            var result = defAction;
            // Copied to a local so the null check and the call see the same delegate list, even if
            // handlers unsubscribe in between.
            var ev = RequestError;

            if (ev != null)
            {
                var e = new RequestErrorEventArgs(error, defAction);

                ev(this, e);
                // All handlers share one args object, so the action left by the last one to set it
                // wins.
                result = e.Action;
            }
            return result;
        }
    }
}
