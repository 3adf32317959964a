/*
 * Sends RestSharp requests with retries and turns bad replies into exceptions. Both Request
 * overloads wrap a RestSharp Execute call in a delegate for the private loop, which runs it up to
 * six times. A 429 reply sleeps for the Retry-After time scaled by the attempt, a 5xx reply sleeps
 * with exponential backoff and jitter, and any other status stops the loop. ValidateRestResponse
 * then checks the last reply against the expected status codes, and the loop throws what it
 * returns. Every wait is a Thread.Sleep on the calling thread.
 */
namespace Net.Tortevik.Client.OneDrive4Business.Business.Service
{
    using System;
    using System.Linq;
    using System.Net;
    using System.Net.Http.Headers;
    using System.Threading;
    using NLog;
    using RestSharp;
    using Net.Tortevik.Client.Common.Business;
    using Net.Tortevik.SqlBak.Destination.Core;
    using Net.Tortevik.SqlBak.Provider.Context;

    internal static class RequestHandler
    {
        /// <summary>
        /// One first try plus up to five retries.
        /// </summary>
        private const byte AttemptCount = 6;

        /// <summary>
        /// RestSharp deserializes the body into T; a reply that passes validation is returned.
        /// </summary>
        internal static IRestResponse<T> Request<T>(IRestClient client, IRestRequest request, Func<bool> cancellationPending = null, params HttpStatusCode[] httpStatusCodes) where T : new()
        {
            IRestResponse<T> result = null;
            // Each attempt overwrites result, so the returned response is that of the last
            // attempt.
            Request(client, request, (restClient, restRequest) => result = restClient.Execute<T>(restRequest), httpStatusCodes);
            return result;
        }

        internal static IRestResponse Request(IRestClient client, IRestRequest request, Func<bool> cancellationPending = null, params HttpStatusCode[] httpStatusCodes)
        {
            IRestResponse result = null;
            Request(client, request, (restClient, restRequest) => result = restClient.Execute(restRequest), httpStatusCodes);
            return result;
        }

        /// <summary>
        /// Returns the "SPRequestGuid" header value for the log line; a missing header, a null
        /// response or any exception gives an empty string.
        /// </summary>
        private static string GetOneDriveResponseGuid(IRestResponse response)
        {
            try
            {
                return response?.Headers.FirstOrDefault(parameter => parameter.Name.Equals("SPRequestGuid"))?.Value.ToString() ?? string.Empty;
            }
            catch (Exception ex)
            {
                Log.Error(ex, nameof(GetOneDriveResponseGuid));
                return string.Empty;
            }
        }

        /// <summary>
        /// Gives the 429 wait in seconds, taken from Retry-After as either seconds or an HTTP date.
        /// A missing or unparsable header, or any exception, gives 120, and every result is then
        /// raised to at least 120. Examples: "30" gives 120, "300" gives 300, a date ten minutes
        /// ahead gives about 600, and a past date gives 120.
        /// </summary>
        private static int GetRetryAfterTimeOut(IRestResponse response)
        {
            var logger = Log;
            logger.Debug("{0}. Begin.", nameof(GetRetryAfterTimeOut));
            int retryAfter;
            //get indication to how long to wait from throttled responses, default to 120 seconds.
            try
            {
                // Matches the header name case-insensitively and takes the first match.
                var retryAfterHeader = response?.Headers.Where(p => string.Equals(p.Name, "Retry-After", StringComparison.InvariantCultureIgnoreCase)).Select(p => p.Value).FirstOrDefault();
                if (logger.IsTraceEnabled)
                {
                    if (response?.Headers != null)
                    {
                        foreach (var header in response.Headers)
                        {
                            try
                            {
                                logger.Trace("{0}. HeaderName: \"{1}\". HeaderValue: \"{2}\".", nameof(GetRetryAfterTimeOut), header.Name, header.Value);
                            }
                            catch
                            {
                                // Do nothing
                            }
                        }
                    }
                }
                // RetryConditionHeaderValue accepts either whole seconds or an HTTP date.
                if (retryAfterHeader != null && RetryConditionHeaderValue.TryParse(retryAfterHeader.ToString(), out RetryConditionHeaderValue retryAfterValue))
                {
                    if (retryAfterValue.Delta.HasValue)
                    {
                        retryAfter = (int)retryAfterValue.Delta.Value.TotalSeconds;
                    }
                    else
                    {
                        // The value is a formatted date and time, so convert it into a waiting time
                        retryAfter = retryAfterValue.Date.HasValue
                            ? (int)(retryAfterValue.Date.Value - DateTime.UtcNow).TotalSeconds
                            : 0;
                    }
                    logger.Trace("{0}. RetryAfter: \"{1}\".", nameof(GetRetryAfterTimeOut), retryAfterValue);
                }
                else
                {
                    retryAfter = 120; // throttling occurred with no indicator of how long to wait; use the default.
                    logger.Trace("{0}. Use default value retry after: \"{1}\".", nameof(GetRetryAfterTimeOut), retryAfter);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, nameof(GetRetryAfterTimeOut));
                retryAfter = 120; // throttling occurred with no indicator of how long to wait; use the default.
                logger.Trace("{0}. Use default value retry after: \"{1}\".", nameof(GetRetryAfterTimeOut), retryAfter);
            }
            if (retryAfter < 120)
            {
                retryAfter = 120;   // no retry less than recommended value.
            }

            logger.Debug("{0}. Return: \"{1}\".", nameof(GetRetryAfterTimeOut), retryAfter);
            return retryAfter;
        }

        /// <summary>
        /// Stops at the first status that is neither 429 nor 5xx. This includes status 0, where no
        /// HTTP reply arrived; validation then reports it from ErrorException or ErrorMessage.
        /// </summary>
        private static void Request(IRestClient client, IRestRequest request, Func<IRestClient, IRestRequest, IRestResponse> executeRequest, params HttpStatusCode[] statusCode)
        {
            var logger = Log;
            logger.Debug("{0}. Sending a request. BaseUrl: \"{1}\"; Resource: \"{2}\"", nameof(Request), client.BaseUrl, request.Resource);
            IRestResponse response = null;
            var pi = ProductInfo.ProductProvider.ProductInfo;
            // Built from product info as "ISV|<producer>|<producer>/1.0".
            request.AddHeader("User-Agent", $"ISV|{pi.ProducerName}|{pi.ProducerName}/1.0");
            for (byte attempt = 0; attempt < AttemptCount; attempt++)
            {
                logger.Debug("{0}. Running the REST request...", nameof(Request));
                // The same request object is sent again on each attempt, so a ResponseWriter on it
                // runs again for every body received.
                response = executeRequest(client, request);
                logger.Debug("{0}. Response. StatusCode: \"{1}\"; StatusDescription: \"{2}\"; Content: \"{3}\"; ErrorMessage: \"{4}\" SPRequestGuid: \"{5}\"", nameof(Request), response.StatusCode, response.StatusDescription, response.Content, response.ErrorMessage, GetOneDriveResponseGuid(response));
                if (response.ErrorException != null)
                {
                    logger.Error(response.ErrorException, $"{nameof(Request)}. Response exception");
                }
                // Sleeps 3 to 9 minutes, since Next(7) yields 0 to 6, and then carries on by
                // status code. A retry follows only for 429 or 5xx; any other status leaves the
                // loop after the sleep.
                if (response.ErrorMessage?.Contains("The caller is not authenticated") ?? false)
                {
                    var minutes = 3 + new Random().Next(7);
                    logger.Debug("{0}. Sleep {1} min", nameof(Request), minutes);
                    Thread.Sleep(60000 * minutes);
                    logger.Debug("{0}. Wake up", nameof(Request));
                }
                var code = (int)response.StatusCode;
                if (code == 429)
                {
                    logger.Debug("{0}. Throttled", nameof(Request));
                    var retryAfter = GetRetryAfterTimeOut(response);
                    // Integer division multiplies the wait by 1, 1, 2, 2, 3, 3 for attempts 0 to
                    // 5. A 120 s base gives 120, 120, 240, 240, 360 and 360 s, or 1440 s in all.
                    retryAfter *= (attempt / 2) + 1;
                    logger.Debug("{0}. Retry-After: \"{1}\"", nameof(Request), retryAfter);
                    Thread.Sleep(retryAfter * 1000);
                    // The wait is slept even on the sixth attempt before throwing, and the
                    // exception carries that wait.
                    if (attempt >= 5)
                        throw new ThrottlingException(TimeSpan.FromSeconds(retryAfter), string.Format("One Drive for Business throttled this request. Please try again in {0} seconds.", retryAfter), code);
                }
                else
                {
                    // Any 5xx waits GetDelay on attempts 0 to 4. After the sixth 5xx the loop ends
                    // without waiting, and validation reports it unless that code is expected.
                    if (code/100 == 5)
                    {
                        if (attempt < 5)
                        {
                            var delay = GetDelay(attempt);
                            logger.Debug("{0}. Trying again after \"{1}\" delay...", nameof(Request), delay);
                            Thread.Sleep(delay);
                        }
                    }
                    else
                    {
                        logger.Debug("{0}. Received. StatusCode: \"{1}\"", nameof(Request), code);
                        break;
                    }
                }
            }

            // Runs both after the loop breaks on a final status and after all attempts are used
            // up.
            var exception = ValidateRestResponse(client, request, response, statusCode);
            if (exception != null)
            {
                if (response != null)
                {
                    logger.Debug("{0}. Received a data. Status: \"{1}\"; StatusDescription: \"{2}\"; ErrorMessage: \"{3}\"; Content: \"{4}\"", nameof(Request), response.StatusCode, response.StatusDescription, response.ErrorMessage, response.Content);
                }
                else
                {
                    logger.Debug("{0}. The response is null", nameof(Request));
                }
                throw exception;
            }
        }

        /// <summary>
        /// Checks in order: null response, transport exception, RestSharp error message, then a
        /// status missing from the expected list; it returns null when all pass. An empty list
        /// matches nothing, so every reply fails; only a null list skips the status check.
        /// </summary>
        private static Exception ValidateRestResponse(
            IRestClient client,
            IRestRequest request,
            IRestResponse response,
            params HttpStatusCode[] statusCode)
        {
            if (response == null)
            {
                return new InvalidOperationException(string.Format(Net.Tortevik.SqlBak.Client.Resources.Data.Strings.Wc_ResponseNullReferenceError1, client.BuildUri(request))); 
            }

            if (response.ErrorException != null)
            {
                return response.ErrorException;
            }

            if (!string.IsNullOrEmpty(response.ErrorMessage))
            {
                var errorMessage = response.ErrorMessage;
                return new InteractionException(
                    nameof(OneDrive4Business),
                    (uint)RequestProblemReason.RequestConstructionError,
                    errorMessage);
            }

            if (statusCode != null && statusCode.All(x => x != response.StatusCode))
            {
                string description = null;
                string error;
                try
                {
                    // Description falls back to the raw content when the body has none. If parsing
                    // throws, the raw content becomes the error and description stays null.
                    var issue = SimpleJson.DeserializeObject<Model.DriveError>(response.Content);
                    description = issue?.error_description;
                    error = issue?.error;
                    if (string.IsNullOrEmpty(description))
                    {
                        description = response.Content;
                    }
                }
                catch
                {
                    error = response.Content;
                }

                Log.Debug("ValidateRestResponse. " + response.Content);
                // With no status description from the server, a message is looked up by
                // RestSharp's ResponseStatus.
                var statusDescription = string.IsNullOrEmpty(response.StatusDescription)
                    ? Net.Tortevik.SqlBak.Client.Resources.Web.WebMessages.GetMessage((int)response.ResponseStatus, Net.Tortevik.SqlBak.Client.Resources.Data.Strings.Wc_OneDrive4BusinessServiceName)
                    : response.StatusDescription;

                return new InteractionException(
                    nameof(OneDrive4Business),
                    (uint)RequestProblemReason.RequestSendingError,
                    response.StatusCode,
                    response.StatusDescription,
                    string.Format(Net.Tortevik.SqlBak.Client.Resources.Data.Strings.Wc_ResponseStatusCodeUnexpectedError4, response.ResponseStatus, statusDescription, response.ErrorMessage ?? error, response.ErrorException?.Message ?? description));
            }

            return null;
        }

        /// <summary>
        /// Waits 2^attempt seconds plus 1 to 999 ms of jitter: attempts 0 to 4 wait just over 1, 2,
        /// 4, 8 and 16 s, so about 31 to 36 s in all.
        /// </summary>
        private static TimeSpan GetDelay(byte attempt)
        {
            var jitterer = new Random();
            var d = jitterer.Next(1, 1000);
            var e = (int)Math.Pow(2, attempt);
            return new TimeSpan(0, 0, 0, e, d);
        }

        private static Logger Log
        {
            // Looked up anew on each access.
            get { return LogManager.GetCurrentClassLogger(); }
        }
    }
}
