using System.Collections.Generic;
namespace Net.Tortevik.SqlBak.Provider.Business
{
    /// <summary>
    /// Base of a product's ProductMessages part; a provider builds it with itself.
    /// </summary>
    public abstract class ProductMessagesBase : IProductMessages
    {
        protected ProductMessagesBase(IProductProvider productProvider)
        {
            ProductProvider = productProvider;
        }

        protected IProductProvider ProductProvider { get; }

        public abstract string MainTextConnected(string version);
        public abstract string MainTextNotConnected(string version);
        public abstract string MainTextOffline { get; }
        public abstract string SecretKeyObtainMessage { get; }
        public abstract string AgentNameInfoMessage { get; }
        public abstract string ConnectedSuccessMessage { get; }
        public abstract string MainDescriptionWelcome { get; }
        public abstract string MainDescriptionProgress { get; }
        public abstract string MainDescriptionRegistered { get; }
        public abstract string MainDescriptionLoading { get; }
        public abstract string MainDescriptionUpdating { get; }
        public abstract string MainDescriptionUpdateCancelled { get; }
        public abstract string MainDescriptionUpdateError { get; }
        public abstract string MainDescriptionRemoving { get; }
        public abstract string MainDescriptionNtServiceOffline { get; }
        public abstract string GetAgentRegisteredMessage(string agentName, string location = null, Dictionary<string, string> parameters = null);
        public abstract string RegistrationRemovingConfirmation { get; }
        public abstract string AgentRegistrationRemovedMessage { get; }
        public abstract string ConnectedCloseMessage { get; }
        public abstract string RegistrationCancelledMessage { get; }
        public abstract string RegisteredMainSubText { get; }
        /// <summary>
        /// Turns a message of the service into the text shown; by default the text as it came.
        /// </summary>
        public virtual string UpdateServiceMessage(string messageText)
        {
            return messageText;
        }
        public abstract string ConnectCommandText { get; }
    }
}
