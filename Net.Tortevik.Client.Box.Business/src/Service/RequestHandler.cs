/*
 * Sends a prepared RestSharp request and turns unsuccessful outcomes into exceptions. Both
 * overloads pass a lambda to the private Request, which runs it up to AttemptCount times while the
 * server answers 5xx, sleeping with exponential backoff and jitter between tries. An unauthorized,
 * forbidden or token-expired answer then triggers a token refresh through the client's
 * authenticator and one more call. ValidateRestResponse then judges the last response; on failure
 * the exception is logged and thrown, otherwise the caller gets that response.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading;
using Net.Tortevik.Client.Box.Business.Auth;
using Net.Tortevik.Client.Box.Business.Interaction;
using Net.Tortevik.Client.Box.Business.Model;
using Net.Tortevik.Client.Common.Business;
using Net.Tortevik.Client.Common.Model;
using Net.Tortevik.SqlBak.Client.Resources.Web;
using NLog;
using RestSharp;
using SR = Net.Tortevik.SqlBak.Client.Resources.Data.Strings;

namespace Net.Tortevik.Client.Box.Business.Service
{
    /// <summary>
    ///     Provides methods for data exchanging using Box REST API.
    /// </summary>
    public class RequestHandler
    {
        /// <summary>
        /// A maximum count of attempts while making a request.
        /// </summary>
        private const byte AttemptCount = 6;

        /// <summary>
        /// The lambda stores each response in result, so the caller gets the last executed one,
        /// after any retries and the re-authenticated call.
        /// </summary>
        internal static IRestResponse<T> Request<T>(IRestClient client, IRestRequest request, params HttpStatusCode[] statusCode) where T : new()
        {
            IRestResponse<T> result = null;
            Request(client, request,
                (restClient, restRequest) => result = restClient.Execute<T>(restRequest), statusCode);

            return result;
        }

        /// <summary>
        /// Same flow without deserialization, for callers that need only the status and raw
        /// content.
        /// </summary>
        internal static IRestResponse Request(IRestClient client, IRestRequest request, params HttpStatusCode[] statusCode)
        {
            IRestResponse result = null;
            Request(client, request, (restClient, restRequest) => result = restClient.Execute(restRequest),
                statusCode);

            return result;
        }

        /// <summary>
        /// Returns nothing itself; the executeRequest lambda carries each response back to the
        /// calling overload.
        /// </summary>
        private static void Request(IRestClient client, IRestRequest request,
            Func<IRestClient, IRestRequest, IRestResponse> executeRequest,
            params HttpStatusCode[] statusCode)
        {
            Log.Debug("{0}. Sending a request. BaseUrl: \"{1}\"; Resource: \"{2}\"", nameof(Request), client.BaseUrl, request.Resource);

            IRestResponse res = null;
            Exception ex;
            // Loop is used for handling cases if Box server returned 5xx status codes. 
            // For example:
            // * 502 - Bad Gateway
            // * 503 - Service Unavailable status code
            // * 504 - Gateway Timeout
            // We should be able to retry request until conditions are resolved: the problem could be temporary. 
            for (byte attempt = 0; attempt < AttemptCount; attempt++)
            {
                res = executeRequest(client, request);

                // A transport failure with no HTTP answer has status 0, and 0 / 100 is 0, so it
                // leaves the loop at once without retries and is judged by ValidateRestResponse.
                var httpCode = (int)res.StatusCode;
                // Check if we received the 5xx status codes.    
                if (httpCode / 100 == 5)
                {
                    Log.Debug("{0}. Received a data with \"{1}\" code. Status: \"{2}\"; StatusDescription: \"{3}\"; Content: \"{4}\"",
                        nameof(Request), httpCode, res.StatusCode, res.StatusDescription, res.Content);

                    // Retry only if specified attempt is less than maximum possible attempts.
                    if (attempt < AttemptCount - 1)
                    {
                        // No sleep follows the sixth 5xx, so after six 5xx answers res holds the
                        // last one and moves on to the auth check and validation.
                        TimeSpan span = GetDelay(attempt);
                        Log.Debug("{0} Trying again after \"{1}\" delay", nameof(Request), span);
                        // Wait to retry.
                        Thread.Sleep(span);
                    }
                    continue;
                }
                Log.Debug("{0}. Received. StatusCode: \"{1}\"", nameof(Request), httpCode);

                break;
            }

            // Checked once, after the retry loop. A 401 or 403, or a body naming an expired
            // authorization code or refresh token, counts as a stale token.
            if (res != null && (res.StatusCode == HttpStatusCode.Forbidden || res.StatusCode == HttpStatusCode.Unauthorized ||
                                res.Content.Contains("The authorization code has expired") ||
                                res.Content.Contains("Refresh token has expired")))
            {
                Log.Debug("{0}. The auth token not valid. Reset auth token", nameof(Request));
                (client.Authenticator as OAuth2ParameterAuthenticator)?.Authenticator?.GetTokenInfo?.Invoke(true);
                Log.Debug("{0}. Repeated request", nameof(Request));
                // The repeat runs once and outside the 5xx loop, so a 5xx here is not retried. If
                // the authenticator is not an OAuth2ParameterAuthenticator, the refresh call above
                // does nothing but the request is still repeated.
                res = executeRequest(client, request);
            }

            // Validation sees only the last response, whether from the loop or from the repeat.
            ex = ValidateRestResponse(client, request, res, statusCode);
            if (ex != null)
            {
                Log.Warn(ex, "{0}. Request exception", nameof(Request));
                if (res != null)
                {
                    Log.Debug("{0}. Received unexpected response status. StatusCode: \"{1}\"; StatusDescription: \"{2}\"; Content: \"{3}\"; ErrorMessage: \"{4}\"; ResponseStatus: \"{5}\"",
                        nameof(Request), res.StatusCode, res.StatusDescription, res.Content, res.ErrorMessage, res.ResponseStatus);
                }
                else
                {
                    Log.Debug("{0}. Response is null", nameof(Request));
                }
                throw ex;
            }
        }

        /// <summary>
        /// Validates the <see cref="IRestResponse"/>.
        /// </summary>
        /// <param name="client">A <see cref="IRestClient"/></param>
        /// <param name="request">A <see cref="IRestRequest"/></param>
        /// <param name="response">A <see cref="IRestResponse"/></param>
        /// <param name="statusCode">A collection of an expected status codes</param>
        /// <returns>An <see cref="Exception"/> if validation failed; otherwise, <c>null</c></returns>
        private static Exception ValidateRestResponse(IRestClient client, IRestRequest request, IRestResponse response, params HttpStatusCode[] statusCode)
        {
            Exception ex;

            // Checks run in order and the first hit wins: missing response, transport exception
            // (returned as is), RestSharp error message (code 0), then a status outside the
            // expected set (code 1). An empty expected set rejects every response that gets this
            // far.
            if (response == null)
            {
                ex = new InvalidOperationException(string.Format(SR.Wc_ResponseNullReferenceError1, client.BuildUri(request)));
            }
            else if (response.ErrorException != null)
            {
                ex = response.ErrorException;
            }
            else if (!string.IsNullOrEmpty(response.ErrorMessage))
            {
                ex = new InteractionException("Box", 0, response.ErrorMessage);
            }
            else if (!statusCode.Any(x => x == response.StatusCode))
            {
                // Tries to read a Box error body from the response; a non-empty ErrorDescription
                // becomes the exception message.
                var errorInfo = new BoxResponse<BoxErrorInfo>(response);
                if (!string.IsNullOrEmpty(errorInfo.Data?.ErrorDescription))
                {
                    ex = new InteractionException("Box", 1, response.StatusCode, errorInfo.Data.ErrorDescription, string.Empty);
                }
                else
                {
                    // With no status description from the server, a text is looked up by
                    // ResponseStatus for the Box service name.
                    string statusDescription = string.IsNullOrEmpty(response.StatusDescription) ?
                        WebMessages.GetMessage((int)response.ResponseStatus,
                            SR.Wc_BoxComServiceName) :
                        response.StatusDescription;
                    ex = new InteractionException("Box", 1, response.StatusCode, response.StatusDescription,
                        string.Format(SR.Wc_ResponseStatusCodeUnexpectedError4, response.ResponseStatus, statusDescription, response.ErrorMessage,
                            response.ErrorException?.Message ?? string.Empty));
                }
            }
            else
            {
                ex = null;
            }

            return ex;
        }

        /// <summary>
        /// Gets a delay measured in milliseconds.
        /// </summary>
        /// <param name="attempt">A number of an attempt</param>
        /// <returns>A <see cref="TimeSpan"/></returns>
        private static TimeSpan GetDelay(byte attempt)
        {
            // Next(1, 1000) gives 1 to 999 ms of jitter. Attempts 0 to 4 get 2^attempt seconds, so
            // 1, 2, 4, 8 and 16 s; for example attempt 3 with 437 ms waits 8.437 s.
            int milliseconds = new Random().Next(1, 1000);
            int seconds = (int)Math.Pow(2, attempt);

            return new TimeSpan(0, 0, 0, seconds, milliseconds);
        }

        /// <summary>
        /// Fetched from NLog on each access.
        /// </summary>
        private static Logger Log => LogManager.GetCurrentClassLogger();
    }
}
