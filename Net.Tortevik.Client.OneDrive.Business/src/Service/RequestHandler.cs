/*
 * Sends RestSharp requests with retries and turns failed responses into exceptions. The two
 * internal overloads wrap Execute or Execute<T> in a delegate for the private Request. That method
 * makes up to AttemptCount attempts, retrying with growing randomized delays on 5xx, status 0 and
 * 408, then repeats the call once after a token reset on 401 or 403. It finally checks the last
 * response with ValidateRestResponse and throws whatever that returns. The generic overload
 * returns the typed response so callers can read Data.
 */
using System;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using Net.Tortevik.Client.Common.Business;
using Net.Tortevik.Client.Common.Model;
using Net.Tortevik.SqlBak.Client.Resources.Data;
using Net.Tortevik.SqlBak.Client.Resources.Web;
using NLog;
using RestSharp;

namespace Net.Tortevik.Client.OneDrive.Business.Service
{
    internal static class RequestHandler
    {
        #region Constants
        //--------------------------------------------------------------------------------------------
        // Constants
        //--------------------------------------------------------------------------------------------

        private const byte AttemptCount = 6;

        #endregion

        #region Public methods
        //--------------------------------------------------------------------------------------------
        // Public methods
        //--------------------------------------------------------------------------------------------

        #region Methods with type parameters

        internal static IRestResponse<T> Request<T>(
            IRestClient client,
            IRestRequest request,
            Func<bool> cancellationPending = null,
            params HttpStatusCode[] successHttpStatusCodes)
            where T : new()
        {
            IRestResponse<T> result = null;

            // The lambda assigns result on every execution, so the response returned is from the
            // last call made, including a repeat after a token reset.
            Request(client, request, (restClient, restRequest) => result = restClient.Execute<T>(restRequest), successHttpStatusCodes);

            return result;
        }

        internal static IRestResponse Request(
            IRestClient client,
            IRestRequest request,
            Func<bool> cancellationPending = null,
            params HttpStatusCode[] successHttpStatusCodes)
        {
            IRestResponse result = null;

            // Untyped responses have no Data, so validation's error details fall back to Content.
            Request(client, request, (restClient, restRequest) => result = restClient.Execute(restRequest), successHttpStatusCodes);

            return result;
        }

        #endregion

        #endregion

        #region Private methods
        //--------------------------------------------------------------------------------------------
        // Private methods
        //--------------------------------------------------------------------------------------------

        private static void Request(
            IRestClient client,
            IRestRequest request,
            Func<IRestClient, IRestRequest, IRestResponse> executeRequest,
            params HttpStatusCode[] statusCode)
        {
            Log.Debug("{0}. Sending a request. BaseUrl: \"{1}\"; Resource: \"{2}\"",
                        nameof(Request), client.BaseUrl, request.Resource);

            IRestResponse response = null;

            // tryingCounter runs from 0 to 5, so there are at most six executions.
            for (byte tryingCounter = 0; tryingCounter < AttemptCount; tryingCounter++)
            {
                Log.Debug("{0}. Running the REST request... Resources: {1}",
                            nameof(Request), request.Resource);

                // Only TimeoutException is caught; any other exception from the delegate leaves
                // the method at once, with no retry.
                try
                {
                    response = executeRequest(client, request);
                    foreach (var p in request.Parameters)
                    {
                        Log.Debug("{0}. Parameter name: {1}; HashCode of value: {2}",
                                    nameof(Request), p.Name, p.Value.GetHashCode());
                    }

                    Log.Debug("{0}. Response. StatusCode: \"{1}\"; StatusDescription: \"{2}\"; Content: \"{3}\"; ErrorMessage: \"{4}\"",
                                        nameof(Request),
                                        response.StatusCode, response.StatusDescription, response.Content, response.ErrorMessage);

                    if (response.ErrorException != null)
                    {
                        Log.Error(response.ErrorException, "{0}. Response exception", nameof(Request));
                    }
                }
                catch (TimeoutException e)
                {
                    Log.Error(e, nameof(Request));
                    // A timeout becomes a synthetic 408 response carrying the exception, so it is
                    // retried like a server timeout and, if it persists, ValidateRestResponse
                    // returns this TimeoutException.
                    response = new RestResponse()
                    {
                        StatusCode = HttpStatusCode.RequestTimeout,
                        Content = string.Empty,
                        ErrorException = e
                    };
                }

                // For example, 503 gives 5 and is retried, as are 0 and 408; 404 and 401 break out
                // at once, leaving 401 and 403 to the token check below.
                var statusCodeValue = (int)response.StatusCode;

                // 400 status codes range is rest client side errors.
                if (statusCodeValue / 100 == 5 // 500 status code range is server side errors.
                    || statusCodeValue == 0 // 0 is WebException or any exception in RestSharp or low level http stack
                    || response.StatusCode == HttpStatusCode.RequestTimeout)
                {
                    // No sleep follows the last attempt, so a persistent 500 leaves the loop after
                    // six calls and about 31 to 36 seconds of waiting (1+2+4+8+16 s plus up to 999
                    // ms each).
                    if (tryingCounter < AttemptCount - 1)
                    {
                        var delay = GetDelay(tryingCounter);
                        Log.Debug("{0}. Trying again after \"{1}\" delay", nameof(Request), delay);
                        Thread.Sleep(delay);
                    }
                }
                else
                {
                    Log.Debug("{0}. Received. StatusCode: \"{1}\"", nameof(Request), statusCodeValue);
                    break;
                }
            }

            if (response != null)
            {
                // The repeat runs once with no retry loop, and its result is what gets validated.
                // Only an OAuth2ParameterAuthenticator has its token reset; for any other
                // authenticator the cast gives null, yet the request is still repeated.
                if (response.StatusCode == HttpStatusCode.Forbidden || response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    // Token is not valid. Reset the token and send once more the query.

                    Log.Debug("{0}. The auth token not valid. Reset auth token", nameof(Request));
                    (client.Authenticator as Auth.OAuth2ParameterAuthenticator)?.Authenticator?.GetTokenInfo?.Invoke(true);
                    Log.Debug("{0}. Repeated request", nameof(Request));
                    response = executeRequest(client, request);
                }
            }

            // Handles exceptions
            var exception = ValidateRestResponse(client, request, response, statusCode);

            if (exception != null)
            {
                if (response != null)
                {
                    Log.Debug("{0}. Received a data. Status: \"{1}\"; StatusDescription: \"{2}\"; ErrorMessage: \"{3}\"; Content: \"{4}\"",
                                nameof(Request), response.StatusCode, response.StatusDescription, response.ErrorMessage, response.Content);
                }
                else
                {
                    Log.Debug("{0}. Response is null", nameof(Request));
                }

                throw exception;
            }
        }

        /// <summary>
        /// Returns the first problem found, or null. It checks a null response, then returns the
        /// transport exception as it is, then a non-empty ErrorMessage as InteractionException code
        /// 0, then a status outside the list as InteractionException code 1. An empty list accepts
        /// no status.
        /// </summary>
        private static Exception ValidateRestResponse
        (IRestClient client, IRestRequest request, IRestResponse response, params HttpStatusCode[] statusCode)
        {
            if (response == null)
            {
                return new InvalidOperationException(string.Format(Strings.Wc_ResponseNullReferenceError1, client.BuildUri(request)));
            }

            if (response.ErrorException != null)
            {
                return response.ErrorException;
            }

            if (!string.IsNullOrEmpty(response.ErrorMessage))
            {
                return new InteractionException(@"OneDrive", 0, response.ErrorMessage);
            }

            // With {OK, NotFound}, a 200 or 404 passes and a 500 fails; a timeout never gets here
            // because its ErrorException is returned above.
            if (statusCode != null && !statusCode.Any(x => x == response.StatusCode))
            {
                string serviceError;
                string serviceErrorDescription;

                if (response.ErrorException == null)
                {
                    // Error fields come from Data when it implements IServiceData; an untyped
                    // response has no Data, so this yields null and the description falls back to
                    // Content.
                    var serviceData = GetPropertyData(response) as IServiceData;

                    serviceError = serviceData?.Error;
                    serviceErrorDescription = serviceData?.ErrorDescription;
                }
                else
                {
                    serviceError = response.ErrorMessage;
                    serviceErrorDescription = response.ErrorException?.Message;
                }

                if (string.IsNullOrEmpty(serviceErrorDescription))
                {
                    serviceErrorDescription = response.Content;
                }

                // The HTTP status description is preferred; if it is empty, a message is looked up
                // from the ResponseStatus value and the service name.
                string codeMess = string.IsNullOrEmpty(response.StatusDescription)
                    ? WebMessages.GetMessage((int)response.ResponseStatus, Strings.Wc_OneDriveServiceName)
                    : response.StatusDescription;

                return new InteractionException(@"OneDrive", 1, response.StatusCode, response.StatusDescription,
                                                string.Format(Strings.Wc_ResponseStatusCodeUnexpectedError4,
                                                    response.ResponseStatus,
                                                    codeMess,
                                                    serviceError,
                                                    serviceErrorDescription));
            }

            return null;
        }

        /// <summary>
        /// Reads a public Data property by reflection; any failure, including the property not
        /// existing, returns null instead of throwing.
        /// </summary>
        private static object GetPropertyData(object o)
        {
            try
            {
                PropertyInfo p = (o.GetType()).GetProperty(@"Data");
                return p.GetValue(o, null);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Exponential backoff with jitter: 2^attempt whole seconds plus 1 to 999 ms, so attempt 0
        /// waits just over 1 s and attempt 4 just over 16 s.
        /// </summary>
        private static TimeSpan GetDelay(byte attempt)
        {
            var r = new Random();
            var delay = r.Next(1, 1000);
            var pow = (int)Math.Pow(2, attempt);
            return new TimeSpan(0, 0, 0, pow, delay);
        }

        #endregion

        #region Local helpers
        //--------------------------------------------------------------------------------------------
        // Local helpers
        //--------------------------------------------------------------------------------------------

        private static Logger Log => LogManager.GetCurrentClassLogger();

        #endregion
    }
}
