using System;
using System.Net;

namespace Net.Tortevik.Client.Common.Business
{
    /// <summary>
    /// A request to a cloud service failed: the service name, the problem code and, when the
    /// service answered, its HTTP status.
    /// </summary>
    public class InteractionException : Exception
    {
        public InteractionException(string serviceName, uint code, string message)
            : base(message)
        {
            ServiceName = serviceName;
            Code = code;
        }

        public InteractionException(string serviceName, uint code, HttpStatusCode statusCode, string statusDescription, string content)
            : base(string.IsNullOrEmpty(content) ? statusDescription : content)
        {
            ServiceName = serviceName;
            Code = code;
            StatusCode = statusCode;
            StatusDescription = statusDescription;
        }

        public string ServiceName { get; }

        public uint Code { get; }

        public HttpStatusCode? StatusCode { get; }

        public string StatusDescription { get; }
    }
}
