using System;

namespace Net.Tortevik.Client.Common.Business
{
    /// <summary>
    /// Raised by a client when a request fails; a handler sets Action to choose what comes next.
    /// </summary>
    public class RequestErrorEventArgs : EventArgs
    {
        public RequestErrorEventArgs(InteractionException error, RequestErrorAction defAction)
        {
            Error = error;
            Action = defAction;
        }

        public InteractionException Error { get; }

        public RequestErrorAction Action { get; set; }
    }
}
