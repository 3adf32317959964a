namespace Net.Tortevik.Client.Common.Business
{
    /// <summary>
    /// Choice made after a failed request: alert, retry the request, or skip it. A client's
    /// RequestError starts from its own default (Box Default, OneDrive Abort, OneDrive for Business
    /// Interrupt), which rethrows; OneDrive for Business repeats the request on Backoff.
    /// </summary>
    public enum RequestErrorAction
    {
        Alert,
        Retry,
        Skip,
        Default,
        Abort,
        Interrupt,
        Backoff
    }
}
