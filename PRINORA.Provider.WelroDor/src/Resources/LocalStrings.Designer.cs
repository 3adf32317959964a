namespace PRINORA.Provider.WelroDor.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class LocalStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LocalStrings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("PRINORA.Provider.WelroDor.Resources.LocalStrings", typeof(LocalStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string AgentNameInfoMessage {
            get {
                return ResourceManager.GetString("AgentNameInfoMessage", resourceCulture);
            }
        }

        internal static string AgentRegisteredMessage {
            get {
                return ResourceManager.GetString("AgentRegisteredMessage", resourceCulture);
            }
        }

        internal static string AgentRegistrationRemovedMessage {
            get {
                return ResourceManager.GetString("AgentRegistrationRemovedMessage", resourceCulture);
            }
        }

        internal static string ConnectCommandText {
            get {
                return ResourceManager.GetString("ConnectCommandText", resourceCulture);
            }
        }

        internal static string ConnectedCloseMessage {
            get {
                return ResourceManager.GetString("ConnectedCloseMessage", resourceCulture);
            }
        }

        internal static string ConnectedSuccessMessage {
            get {
                return ResourceManager.GetString("ConnectedSuccessMessage", resourceCulture);
            }
        }

        internal static string Copyright {
            get {
                return ResourceManager.GetString("Copyright", resourceCulture);
            }
        }

        internal static string CopyrightSecurityText {
            get {
                return ResourceManager.GetString("CopyrightSecurityText", resourceCulture);
            }
        }

        internal static string InvalidSecretKeyErrorMessage {
            get {
                return ResourceManager.GetString("InvalidSecretKeyErrorMessage", resourceCulture);
            }
        }

        internal static string MainDescriptionLoading {
            get {
                return ResourceManager.GetString("MainDescriptionLoading", resourceCulture);
            }
        }

        internal static string MainDescriptionNtServiceOffline {
            get {
                return ResourceManager.GetString("MainDescriptionNtServiceOffline", resourceCulture);
            }
        }

        internal static string MainDescriptionProgress {
            get {
                return ResourceManager.GetString("MainDescriptionProgress", resourceCulture);
            }
        }

        internal static string MainDescriptionRegistered {
            get {
                return ResourceManager.GetString("MainDescriptionRegistered", resourceCulture);
            }
        }

        internal static string MainDescriptionRemoving {
            get {
                return ResourceManager.GetString("MainDescriptionRemoving", resourceCulture);
            }
        }

        internal static string MainDescriptionUpdateCancelled {
            get {
                return ResourceManager.GetString("MainDescriptionUpdateCancelled", resourceCulture);
            }
        }

        internal static string MainDescriptionUpdateError {
            get {
                return ResourceManager.GetString("MainDescriptionUpdateError", resourceCulture);
            }
        }

        internal static string MainDescriptionUpdating {
            get {
                return ResourceManager.GetString("MainDescriptionUpdating", resourceCulture);
            }
        }

        internal static string MainDescriptionWelcome {
            get {
                return ResourceManager.GetString("MainDescriptionWelcome", resourceCulture);
            }
        }

        internal static string MainTextConnected {
            get {
                return ResourceManager.GetString("MainTextConnected", resourceCulture);
            }
        }

        internal static string MainTextNotConnected {
            get {
                return ResourceManager.GetString("MainTextNotConnected", resourceCulture);
            }
        }

        internal static string MainTextOffline {
            get {
                return ResourceManager.GetString("MainTextOffline", resourceCulture);
            }
        }

        internal static string ProducerName {
            get {
                return ResourceManager.GetString("ProducerName", resourceCulture);
            }
        }

        internal static string ProductName {
            get {
                return ResourceManager.GetString("ProductName", resourceCulture);
            }
        }

        internal static string ProductShortName {
            get {
                return ResourceManager.GetString("ProductShortName", resourceCulture);
            }
        }

        internal static string RegisteredMainSubText {
            get {
                return ResourceManager.GetString("RegisteredMainSubText", resourceCulture);
            }
        }

        internal static string RegistrationCancelledMessage {
            get {
                return ResourceManager.GetString("RegistrationCancelledMessage", resourceCulture);
            }
        }

        internal static string RegistrationRemovingConfirmation {
            get {
                return ResourceManager.GetString("RegistrationRemovingConfirmation", resourceCulture);
            }
        }

        internal static string SecretKeyObtainMessage {
            get {
                return ResourceManager.GetString("SecretKeyObtainMessage", resourceCulture);
            }
        }

        internal static string ServiceName {
            get {
                return ResourceManager.GetString("ServiceName", resourceCulture);
            }
        }
    }
}
