/*
 * Exception built from a service error reply, keeping its HTTP status, code and message as
 * read-only fields. For status 429 the second constructor also reads a Retry-After header from the
 * response headers. It stores the wait in whole seconds in RetryAfter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Headers;
using Net.Tortevik.Client.Common.Model;

namespace Net.Tortevik.Client.BackBlaze.Business.Model
{
    public class B2Exception : Exception
    {
        public const string CODE_NOT_FOUND = "not_found";
        public readonly System.Net.HttpStatusCode HttpStatusCode;
        public readonly string ErrorCode;
        public readonly string ErrorMessage;

        public readonly int? RetryAfter;

        /// <summary>
        /// Tolerates null: a null errorData or code gives code "unknown", and a blank message is
        /// left out of the text.
        /// </summary>
        private static string GetB2ErrorMessage(B2ErrorData errorData)
        {
            var message = $"Backblaze B2 Error. Code: {errorData?.Code ?? "unknown"}";
            if (!string.IsNullOrWhiteSpace(errorData?.Message))
            {
                message += $" ({errorData.Message})";
            }

            return message;
        }

        public B2Exception(B2ErrorData errorData) : base(GetB2ErrorMessage(errorData))
        {
            ErrorCode = errorData.Code;
            ErrorMessage = errorData.Message;
            HttpStatusCode = errorData.Status;
        }

        public B2Exception(B2ErrorData errorData, IEnumerable<KeyValuePair<string, object>> responseHeaders) : this(
            errorData)
        {
            // The header lookup ignores case and takes the first match. RetryAfter stays null for
            // any other status, a missing header or a value that cannot be parsed.
            if (errorData.Status == (System.Net.HttpStatusCode) 429 && responseHeaders != null)
            {
                var retryAfter = responseHeaders.Where(p =>
                        string.Equals(p.Key, "Retry-After", StringComparison.InvariantCultureIgnoreCase))
                    .Select(p => p.Value).FirstOrDefault();
                if (retryAfter != null)
                {
                    if (RetryConditionHeaderValue.TryParse(retryAfter.ToString(), out var retryConditionHeaderValue))
                    {
                        // The delta form uses its seconds, and the date form uses the seconds left
                        // until that time. For example, 120 gives 120, while zero or a date
                        // already past gives null.
                        var retryValue = 0;
                        if (retryConditionHeaderValue.Delta != null)
                            retryValue = (int) retryConditionHeaderValue.Delta.Value.TotalSeconds;
                        else if (retryConditionHeaderValue.Date != null)
                            retryValue = (int) (retryConditionHeaderValue.Date.Value - DateTime.UtcNow).TotalSeconds;
                        RetryAfter = retryValue > 0 ? (int?) retryValue : null;
                    }
                    else
                        RetryAfter = null;
                }
            }
        }

        public override string ToString()
        {
            return $"B2ErrorCode: {ErrorCode}, B2ErrorMessage: {ErrorMessage}";
        }
    }
}
