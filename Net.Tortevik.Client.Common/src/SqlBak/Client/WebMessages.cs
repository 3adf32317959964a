using RestSharp;

namespace Net.Tortevik.SqlBak.Client.Resources.Web
{
    /// <summary>
    /// Text for a response that has no status description, by its RestSharp ResponseStatus.
    /// </summary>
    public static class WebMessages
    {
        public static string GetMessage(int responseStatus, string serviceName)
        {
            switch ((ResponseStatus)responseStatus)
            {
                case ResponseStatus.Completed:
                    return $"{serviceName} answered with an unexpected status.";
                case ResponseStatus.TimedOut:
                    return $"{serviceName} did not answer in time.";
                case ResponseStatus.Aborted:
                    return $"The request to {serviceName} was aborted.";
                case ResponseStatus.Error:
                    return $"{serviceName} could not be reached.";
                default:
                    return $"No response from {serviceName}.";
            }
        }
    }
}
