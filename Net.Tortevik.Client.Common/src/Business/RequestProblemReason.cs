namespace Net.Tortevik.Client.Common.Business
{
    /// <summary>
    /// Problem codes of an InteractionException; RequestSendingError is CommonMessageDefs.UnexpectedHttpStatusCode.
    /// </summary>
    public enum RequestProblemReason : uint
    {
        RequestConstructionError = 0,
        RequestSendingError = 1
    }
}
