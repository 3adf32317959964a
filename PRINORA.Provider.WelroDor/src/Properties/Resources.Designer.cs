namespace PRINORA.Provider.WelroDor.Properties {
    /// <summary>
    /// The branding images (Resources.resx beside this file). The first commit has no image files, so the
    /// resource set is empty and these read as null.
    /// </summary>
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("PRINORA.Provider.WelroDor.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Icon AppIcon {
            get {
                return (global::System.Drawing.Icon)ResourceManager.GetObject("AppIcon");
            }
        }

        internal static global::System.Drawing.Bitmap Logo64 {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Logo64");
            }
        }
    }
}
