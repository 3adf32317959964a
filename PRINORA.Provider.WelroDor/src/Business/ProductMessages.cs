/*
 * Produces the user-facing texts of the product by filling localized resource templates, mostly
 * with the product, service or producer name, so each message follows the culture set on the
 * resource class. Two methods do more: GetAgentRegisteredMessage builds a link whose query values
 * are encrypted, URL-encoded and then XML-escaped before placing it in the message, and
 * UpdateServiceMessage swaps one known service error prefix for a localized invalid-secret-key
 * text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using Net.Tortevik.SqlBak.Provider.Business;
using Net.Tortevik.SqlBak.Provider.Utility;
using Net.Tortevik.SqlBak.Tools.Encryption;
using Resources = PRINORA.Provider.WelroDor.Resources;


// ReSharper disable once CheckNamespace
namespace PRINORA.Provider.WelroDor.Business
{
    class ProductMessages : ProductMessagesBase
    {
        public ProductMessages(IProductProvider productProvider) 
            : base(productProvider)
        {
        }

        public override string MainTextConnected(string version)
        {
            // The template gets the product name as {0} and the caller's version text as {1}; the
            // not-connected variant below uses the same order.
            return string.Format(Resources.LocalStrings.MainTextConnected, Resources.LocalStrings.ProductName, version);
        }

        public override string MainTextNotConnected(string version)
        {
            return string.Format(Resources.LocalStrings.MainTextNotConnected, Resources.LocalStrings.ProductName, version);
        }

        public override string MainTextOffline
        {
            get { return string.Format(Resources.LocalStrings.MainTextOffline, Resources.LocalStrings.ProductName); }
        }

        public override string SecretKeyObtainMessage
        {
            get
            {
                // Unlike the product-name texts above, most registration and description messages
                // are filled with ServiceName as {0}.
                return string.Format(Resources.LocalStrings.SecretKeyObtainMessage, Resources.LocalStrings.ServiceName);
            }
        }

        public override string AgentNameInfoMessage
        {
            get
            {
                return Resources.LocalStrings.AgentNameInfoMessage;
            }
        }

        public override string ConnectedSuccessMessage
        {
            get
            {
                return string.Format(Resources.LocalStrings.ConnectedSuccessMessage, Resources.LocalStrings.ServiceName);
            }
        }

        public override string MainDescriptionWelcome
        {
            get
            {
                return string.Format(Resources.LocalStrings.MainDescriptionWelcome, Resources.LocalStrings.ServiceName);
            }
        }

        public override string MainDescriptionProgress
        {
            get
            {
                return Resources.LocalStrings.MainDescriptionProgress;
            }
        }

        public override string MainDescriptionRegistered
        {
            get
            {
                return string.Format(Resources.LocalStrings.MainDescriptionRegistered, Resources.LocalStrings.ServiceName);
            }
        }

        public override string MainDescriptionLoading
        {
            get
            {
                return Resources.LocalStrings.MainDescriptionLoading;
            }
        }

        public override string MainDescriptionUpdating
        {
            get
            {
                return Resources.LocalStrings.MainDescriptionUpdating;
            }
        }

        public override string MainDescriptionUpdateCancelled
        {
            get
            {
                return Resources.LocalStrings.MainDescriptionUpdateCancelled;
            }
        }

        public override string MainDescriptionUpdateError
        {
            get
            {
                return Resources.LocalStrings.MainDescriptionUpdateError;
            }
        }

        public override string MainDescriptionRemoving
        {
            get
            {
                return Resources.LocalStrings.MainDescriptionRemoving;
            }
        }

        public override string MainDescriptionNtServiceOffline
        {
            get
            {
                return Resources.LocalStrings.MainDescriptionNtServiceOffline;
            }
        }

        /// <summary>
        /// Returns the localized registration message with service name, agent name and a location
        /// link as {0}, {1} and {2}. A null or empty location falls back to the site root, a null
        /// dictionary leaves the link without a query, and a dictionary whose pairs are all skipped
        /// also leaves it unchanged.
        /// </summary>
        public override string GetAgentRegisteredMessage(string agentName, string location = null, Dictionary<string, string> parameters = null)
        {
            // Add connect location
            if(string.IsNullOrEmpty(location))
            {
                location = "https://www.backupvendor.example";
            }

            // Add parameters
            if (parameters != null)
            {
                var argsBuilder = new StringBuilder();
                foreach (var pair in parameters)
                {
                    // Pairs with an empty key or empty value are dropped rather than sent as empty
                    // query entries.
                    if (string.IsNullOrEmpty(pair.Key) || string.IsNullOrEmpty(pair.Value)) continue;


                    var vName = pair.Key;
                    // Only the value is encrypted and URL-encoded; the key is appended as given,
                    // so keys must already be query-safe.
                    var vValue = HttpUtility.UrlEncode(CryptographyExt.EncryptString(pair.Value, false));

                    // The first kept pair opens the query with '?' and later ones use '&'; for
                    // pairs (a, x) and (b, "") the query is "?a=" plus the encoded cipher text of
                    // x, with b left out.
                    argsBuilder.Append(argsBuilder.Length == 0 ? "?" : "&");
                    argsBuilder.AppendFormat("{0}={1}", vName, vValue);
                }
                // The query is XML-encoded after URL encoding, so "&" becomes "&amp;"; this suits
                // a message shown through XML or XAML markup rather than a raw URL.
                location += XmlUtility.EncodeString(argsBuilder.ToString());
            }

            return string.Format(Resources.LocalStrings.AgentRegisteredMessage,
                                Resources.LocalStrings.ServiceName,
                                agentName,
                                location);
        }

        public override string RegistrationRemovingConfirmation
        {
            get
            {
                return string.Format(Resources.LocalStrings.RegistrationRemovingConfirmation, Resources.LocalStrings.ServiceName);
            }
        }

        public override string AgentRegistrationRemovedMessage
        {
            get
            {
                return string.Format(Resources.LocalStrings.AgentRegistrationRemovedMessage, Resources.LocalStrings.ServiceName);
            }
        }

        public override string ConnectedCloseMessage
        {
            get
            {
                // This message is filled with the producer name, not the service name.
                return string.Format(Resources.LocalStrings.ConnectedCloseMessage, Resources.LocalStrings.ProducerName);
            }
        }

        public override string RegistrationCancelledMessage
        {
            get { return Resources.LocalStrings.RegistrationCancelledMessage; }
        }

        public override string RegisteredMainSubText
        {
            get { return Resources.LocalStrings.RegisteredMainSubText; }
        }

        /// <summary>
        /// A non-empty text starting with "PSB:0007" is replaced by the localized
        /// invalid-secret-key message filled with producer and service names; any other non-empty
        /// text is passed through unchanged.
        /// </summary>
        public override string UpdateServiceMessage(string messageText)
        {
            string result;
            if (!string.IsNullOrEmpty(messageText))
            {
                if (messageText.StartsWith("PSB:0007"))
                {
                    result = string.Format(Resources.LocalStrings.InvalidSecretKeyErrorMessage, Resources.LocalStrings.ProducerName, Resources.LocalStrings.ServiceName);
                }
                else
                {
                    result = messageText;
                }
            }
            else
            {
                // Null or empty text is left to the base class to decide.
                result = base.UpdateServiceMessage(messageText);
            }

            return result;
        }

        public override string ConnectCommandText
        {
            get { return Resources.LocalStrings.ConnectCommandText; }
        }
    }
}
