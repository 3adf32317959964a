using System.Collections.Generic;
namespace Net.Tortevik.SqlBak.Provider.Business
{
    /// <summary>
    /// Texts that the product shows.
    /// </summary>
    public interface IProductMessages
    {
        string MainTextConnected(string version);
        string MainTextNotConnected(string version);
        string MainTextOffline { get; }
        string SecretKeyObtainMessage { get; }
        string AgentNameInfoMessage { get; }
        string ConnectedSuccessMessage { get; }
        string MainDescriptionWelcome { get; }
        string MainDescriptionProgress { get; }
        string MainDescriptionRegistered { get; }
        string MainDescriptionLoading { get; }
        string MainDescriptionUpdating { get; }
        string MainDescriptionUpdateCancelled { get; }
        string MainDescriptionUpdateError { get; }
        string MainDescriptionRemoving { get; }
        string MainDescriptionNtServiceOffline { get; }
        string GetAgentRegisteredMessage(string agentName, string location = null, Dictionary<string, string> parameters = null);
        string RegistrationRemovingConfirmation { get; }
        string AgentRegistrationRemovedMessage { get; }
        string ConnectedCloseMessage { get; }
        string RegistrationCancelledMessage { get; }
        string RegisteredMainSubText { get; }
        string UpdateServiceMessage(string messageText);
        string ConnectCommandText { get; }
    }
}
