namespace Net.Tortevik.Client.Common.Business
{
    /// <summary>
    /// Choice made after a failed request: alert, retry the request, or skip it.
    /// </summary>
    public enum RequestErrorAction
    {
        Alert,
        Retry,
        Skip
    }
}
