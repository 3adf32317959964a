/*
 * Runs drive requests and holds the REST client they share. Execute lets a request run itself
 * against this client. On an InteractionException it asks RequestError subscribers whether to
 * retry at once or rethrow; with no subscriber it rethrows. The REST client is built once, on
 * first use, with base URL "{EndPoint}/_api/", the authenticator's REST authenticator and a user
 * agent. IsConnected only looks at the stored access token.
 */
namespace Net.Tortevik.Client.OneDrive4Business.Business
{
    using System;
    using System.Reflection;
    using NLog;
    using RestSharp;
    using Net.Tortevik.Client.Common.Business;
    using Net.Tortevik.Client.Common.Model;
    using Net.Tortevik.Client.OneDrive4Business.Business.Auth;
    using Net.Tortevik.Client.OneDrive4Business.Business.Interaction;

    public class OneDrive4BusinessClient
    {
        /// <summary>
        /// Volatile so a thread reading outside the lock sees the client only after it is fully
        /// assigned.
        /// </summary>
        private volatile IRestClient _oneDrive4BusinessRestClient;
        private readonly Object _syncRoot = new Object();

        public OneDrive4BusinessClient(DriveAuthenticator authenticator, string endPoint)
        {
            Authenticator = authenticator;
            EndPoint = endPoint;
        }

        /// <summary>
        /// Retries with no delay while the subscribers answer Backoff, and rethrows on Interrupt.
        /// Any other answer ends the loop and returns null, because response is assigned only on
        /// success.
        /// </summary>
        public OneDrive4BusinessResponse<T> Execute<T>(IOneDrive4BusinessRequest<T> request) where T : IServiceData, new()
        {
            Log.Debug("{0}. Begin.", nameof(Execute));
            OneDrive4BusinessResponse<T> response = null;
            RequestErrorAction nextAction;
            do
            {
                try
                {
                    response = request.Execute(this);
                }
                catch (InteractionException ex)
                {
                    Log.Debug(ex, nameof(Execute));
                    // Interrupt is the default, so with no subscriber the first failure is
                    // rethrown.
                    nextAction = RaiseRequestError(ex, RequestErrorAction.Interrupt);
                    Log.Debug("{0}. NextAction: \"{1}\".", nameof(Execute), nextAction);
                    switch (nextAction)
                    {
                        case RequestErrorAction.Backoff:
                            break;
                        case RequestErrorAction.Interrupt:
                            throw;
                    }
                    // Jumps to the while condition, which repeats only for Backoff.
                    continue;
                }
                // Reached only on success. The loop condition is skipped, so a stale nextAction
                // value from an earlier failure has no effect.
                break;
            } while (nextAction == RequestErrorAction.Backoff);
            Log.Debug("{0}. Return: \"{1}\".", nameof(Execute), (object)response);
            return response;
        }

        internal IRestClient OneDrive4BusinessRestClient
        {
            get
            {
                if (_oneDrive4BusinessRestClient == null)
                {
                    // Checks again under the lock so that two threads racing past the first check
                    // still create only one client.
                    lock (_syncRoot)
                    {
                        if (_oneDrive4BusinessRestClient == null)
                        {
                            // RestSharp takes both timeouts in milliseconds: 500000 ms is about
                            // 8.3 minutes for the whole call, and 50000 ms is 50 seconds per read
                            // or write.
                            _oneDrive4BusinessRestClient = new RestClient($"{EndPoint}/_api/")
                            {
                                Authenticator = Authenticator.RestAuthenticator,
                                UserAgent = GetUserAgent(),
                                Timeout = 500000,
                                ReadWriteTimeout = 50000
                            };
                        }
                    }
                }
                return _oneDrive4BusinessRestClient;
            }
        }

        public DriveAuthenticator Authenticator { get; }

        ///"http://company.sharepoint.com"
        public string EndPoint { get; }

        public event EventHandler<RequestErrorEventArgs> RequestError;

        private RequestErrorAction RaiseRequestError(InteractionException error, RequestErrorAction defAction)
        {
            var handler = RequestError;
            if (handler == null)
            {
                return defAction;
            }
            // All subscribers share one args object, so the Action left by the last one to set it
            // is what Execute acts on.
            var args = new RequestErrorEventArgs(error, defAction);
            handler(this, args);
            return args.Action;
        }

        public bool IsConnected
        {
            // Null token info or an empty token gives false; no request is sent to the service.
            get { return !string.IsNullOrEmpty(Authenticator.GetTokenInfo.Invoke(false)?.AccessToken); }
        }

        /// <summary>
        /// Produces "&lt;assembly name&gt;/&lt;assembly version&gt; (&lt;OS version text with
        /// 'Microsoft' removed and trimmed&gt;; NET CLR &lt;runtime version&gt;)" for the assembly
        /// that defines IRestClient.
        /// </summary>
        public static string GetUserAgent()
        {
            var hostAsm = typeof(IRestClient).Assembly;
            Func<string> getClientProductInfo = () => $"{hostAsm.GetName().Name}/{hostAsm.GetName().Version}";
            Func<string> getClientApplicationPlatisherProductInfo = () => " (" + Environment.OSVersion.ToString().Replace("Microsoft", string.Empty).Trim() + ";" + $" NET CLR {Environment.Version})";
            return $"{getClientProductInfo()}{getClientApplicationPlatisherProductInfo()}";
        }

        private static Logger Log
        {
            // Looked up anew on each access.
            get { return LogManager.GetCurrentClassLogger(); }
        }
    }
}
