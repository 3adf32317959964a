using System.Configuration;

namespace Net.Tortevik.PRINORA.Context.ChannelToService
{
    /// <summary>
    /// Where the backup service listens: the appSettings key "DesktopAppServiceAddress", else the local default.
    /// </summary>
    public static class ChannelSettings
    {
        public const string DefaultAddress = "net.tcp://127.0.0.1:8725/DesktopAppService";

        public static string Address => ConfigurationManager.AppSettings["DesktopAppServiceAddress"] ?? DefaultAddress;
    }
}
