namespace Net.Tortevik.SqlBak.Client.Resources.Data {
    /// <summary>
    /// Texts of the command-line parser (Strings.resx beside this file).
    /// </summary>
    internal class Strings {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Strings() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Net.Tortevik.SqlBak.Client.Resources.Data.Strings", typeof(Strings).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string Cli_CastArgError3 {
            get {
                return ResourceManager.GetString("Cli_CastArgError3", resourceCulture);
            }
        }

        internal static string Cli_CastArgToBoolError1 {
            get {
                return ResourceManager.GetString("Cli_CastArgToBoolError1", resourceCulture);
            }
        }

        internal static string Cli_DuplicateArgumentsError2 {
            get {
                return ResourceManager.GetString("Cli_DuplicateArgumentsError2", resourceCulture);
            }
        }

        internal static string Cli_EnumArgValueNotSuppotedError2 {
            get {
                return ResourceManager.GetString("Cli_EnumArgValueNotSuppotedError2", resourceCulture);
            }
        }

        internal static string Cli_RequiredArgumentError1 {
            get {
                return ResourceManager.GetString("Cli_RequiredArgumentError1", resourceCulture);
            }
        }

        internal static string Cli_RequiredArgumentError2 {
            get {
                return ResourceManager.GetString("Cli_RequiredArgumentError2", resourceCulture);
            }
        }

        internal static string Cli_UnknownArgumentsError1 {
            get {
                return ResourceManager.GetString("Cli_UnknownArgumentsError1", resourceCulture);
            }
        }
    }
}
