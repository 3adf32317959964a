/*
 * Carries an HTTP status code and the service's error fields; the base exception message is the
 * service message when there is one, and the status name otherwise.
 */
using System;
using System.Net;

namespace Net.Tortevik.Client.YandexDisk.Business.Model
{
    public class YDException : Exception
    {
        public readonly HttpStatusCode StatusCode;
        public readonly string ErrorCode;
        public readonly string ErrorMessage;
        public readonly string ErrorDescription;

        /// <summary>
        /// A null data is accepted: the error fields are then null and the message falls back to
        /// statusCode.ToString(), such as "NotFound".
        /// </summary>
        public YDException(HttpStatusCode statusCode, IYDErrorData data)
            : base(data?.Message ?? statusCode.ToString())
        {
            StatusCode = statusCode;
            ErrorCode = data?.Error;
            ErrorMessage = data?.Message;
            ErrorDescription = data?.Description;
        }

        /// <summary>
        /// Reports only the three service strings, not the status code, the message or the stack
        /// trace.
        /// </summary>
        public override string ToString()
        {
            return $"YDErrorCode: \"{ErrorCode}\"; YDErrorMessage: \"{ErrorMessage}\"," +
                   $" YDErrorDescription: \"{ErrorDescription}\"";
        }
    }
}
