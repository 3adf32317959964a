using System;

namespace Net.Tortevik.Client.Common.Business
{
    /// <summary>
    /// The service kept throttling the request; RetryAfter is the wait it asked for.
    /// </summary>
    public class ThrottlingException : Exception
    {
        public ThrottlingException(TimeSpan retryAfter, string message, int statusCode)
            : base(message)
        {
            RetryAfter = retryAfter;
            StatusCode = statusCode;
        }

        public TimeSpan RetryAfter { get; }

        public int StatusCode { get; }
    }
}
