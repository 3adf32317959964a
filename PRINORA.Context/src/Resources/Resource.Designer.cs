namespace Net.Tortevik.PRINORA.Context.Resources {
    /// <summary>
    /// Texts of the desktop program that the tools show (Resource.resx beside this file).
    /// </summary>
    public class Resource {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resource() {
        }

        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Net.Tortevik.PRINORA.Context.Resources.Resource", typeof(Resource).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string Ui_FileNotFoundMessage {
            get {
                return ResourceManager.GetString("Ui_FileNotFoundMessage", resourceCulture);
            }
        }

        public static string Ui_MigrationBeforeProtocolError {
            get {
                return ResourceManager.GetString("Ui_MigrationBeforeProtocolError", resourceCulture);
            }
        }

        public static string Ui_MigrationAfterProtocolError {
            get {
                return ResourceManager.GetString("Ui_MigrationAfterProtocolError", resourceCulture);
            }
        }

        public static string UI_ExportСonfigurationLabel {
            get {
                return ResourceManager.GetString("UI_ExportСonfigurationLabel", resourceCulture);
            }
        }
    }
}
