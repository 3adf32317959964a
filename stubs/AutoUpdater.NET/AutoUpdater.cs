// Stand-in for the AutoUpdater.NET library (namespace AutoUpdaterDotNET): the check for a new
// version against the vendor's update service. There is no update service here, so a check
// finds no update: Start returns without downloading, asking or installing anything.
namespace AutoUpdaterDotNET
{
    public static class AutoUpdater
    {
        /// <summary>When set, a found update could not be skipped. No update is ever found here.</summary>
        public static bool Mandatory;

        /// <summary>
        /// Checks the update description at appCast for a newer version. This stand-in finds none.
        /// </summary>
        public static void Start(string appCast)
        {
        }
    }
}
