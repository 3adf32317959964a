/*
 * Runs requests against the drive service. Execute calls the request's own Execute with this
 * client; on an InteractionException it raises RequestError so a subscriber can choose to retry or
 * abort, with abort as the default. The RestSharp client is created once, lazily and under a lock,
 * from the authenticator's RestAuthenticator and a user agent built from RestSharp's assembly and
 * the runtime. IsConnected only checks that the authenticator returns a non-empty access token.
 */
using System;
using System.Reflection;
using NLog;
using Net.Tortevik.Client.OneDrive.Business.Auth;
using Net.Tortevik.Client.OneDrive.Business.Interaction;
using Net.Tortevik.Client.Common.Business;
using RestSharp;
using RestSharp.Authenticators;

namespace Net.Tortevik.Client.OneDrive.Business
{
    public class OneDriveClient
    {
        //--------------------------------------------------------------------------------------------
        // Constructors
        //--------------------------------------------------------------------------------------------

        public OneDriveClient(OneDriveAuthenticator authenticator)
            : base()
        {
            Authenticator = authenticator;
        }

        //--------------------------------------------------------------------------------------------
        // Properties
        //--------------------------------------------------------------------------------------------

        public OneDriveAuthenticator Authenticator { get; }

        //--------------------------------------------------------------------------------------------
        // Fields
        //--------------------------------------------------------------------------------------------

        private volatile IRestClient _oneDriveRestClient;
        /// <summary>
        /// Guards the one-time creation of _oneDriveRestClient; that field is volatile, so a thread
        /// reading it outside the lock sees a fully built client.
        /// </summary>
        private readonly object _syncRoot = new object();


        //--------------------------------------------------------------------------------------------
        // Methods
        //--------------------------------------------------------------------------------------------

        #region Events
        //--------------------------------------------------------------------------------------------
        // Events
        //--------------------------------------------------------------------------------------------
        public event EventHandler<RequestErrorEventArgs> RequestError;

        private RequestErrorAction RaiseRequestError(InteractionException error, RequestErrorAction defAction)
        {
            // Copied to a local so that a handler removed on another thread between the check and
            // the call cannot cause a null invocation.
            var requestErrorHandler = RequestError;
            if (requestErrorHandler != null)
            {
                var eventArgs = new RequestErrorEventArgs(error, defAction);
                requestErrorHandler(this, eventArgs);
                // All handlers share one args object, so when several set Action the last one
                // wins.
                return eventArgs.Action;
            }
            return defAction;
        }

        #endregion

        #region Public members
        //--------------------------------------------------------------------------------------------
        // Public members
        //--------------------------------------------------------------------------------------------

        public bool IsConnected
        {
            get
            {
                var tokenInfoFunc = Authenticator.GetTokenInfo;
                // false is passed here, whereas RequestHandler passes true after a 401 or 403 to
                // reset the token.
                var tokenInfo = tokenInfoFunc(false);

                return !string.IsNullOrEmpty(tokenInfo?.AccessToken);
            }
        }

        /// <summary>
        /// Loops while the handler answers Retry. A success breaks out and Abort rethrows the
        /// original exception; any other action ends the loop and returns result, which is null if
        /// no attempt succeeded. Each Retry wraps RequestHandler's own attempts, so it can mean
        /// several more HTTP calls.
        /// </summary>
        public OneDriveResponse<T> Execute<T>(IOneDriveRequest<T> request)
            where T : Common.Model.IServiceData, new()
        {
            Log.Debug(nameof(Execute));

            OneDriveResponse<T> result = null;

            RequestErrorAction nextAction;
            do
            {
                try
                {
                    result = request.Execute(this);
                }
                catch (InteractionException e)
                {
                    Log.Debug(e, nameof(Execute));
                    nextAction = RaiseRequestError(e, RequestErrorAction.Abort);
                    Log.Debug("{0}. NextAction: \"{1}\"", nameof(Execute), nextAction);

                    if (nextAction == RequestErrorAction.Abort)
                    {
                        throw;
                    }

                    continue;
                }

                break;

            } while (nextAction == RequestErrorAction.Retry);

            return result;
        }

        #endregion

        internal IRestClient OneDriveRestClient
        {
            get
            {
                // Double-checked locking: the outer check skips the lock once the client exists,
                // and the inner one stops two threads that both saw null from each creating one.
                if (_oneDriveRestClient == null)
                {
                    lock (_syncRoot)
                    {
                        if (_oneDriveRestClient == null)
                        {
                            // language=URI (Commented out for ReSharper)
                            _oneDriveRestClient = CreateRestClient(Defs.ServiceDefs.Drive.LiveApiLocation, Authenticator.RestAuthenticator);
                        }
                    }
                }

                return _oneDriveRestClient;
            }
        }

        /// <summary>
        /// Each call returns a new RestClient for the given location and authenticator, carrying
        /// the same user agent.
        /// </summary>
        public static IRestClient CreateRestClient(string location, IAuthenticator authenticator)
        {
            return new RestClient(location)
            {
                Authenticator = authenticator,
                UserAgent = GetUserAgent()
            };
        }

        private static string GetUserAgent()
        {
            var assembly = typeof(IRestClient).Assembly;
            // Gives the form Name/Version (OS; NET CLR runtime) for RestSharp's assembly;
            // "Microsoft" is removed from the OS string, so "Microsoft Windows NT …" becomes
            // "Windows NT …".
            var userAgent = string.Format($"{assembly.GetName().Name}/{assembly.GetName().Version}")
                + $" ({System.Environment.OSVersion.ToString().Replace("Microsoft", string.Empty).Trim()};"
                + $" NET CLR {System.Environment.Version})";

            return userAgent;
        }

        #region Local helpers
        //--------------------------------------------------------------------------------------------
        // Local helpers
        //--------------------------------------------------------------------------------------------

        private static Logger Log => LogManager.GetCurrentClassLogger();

        #endregion
    }
}
