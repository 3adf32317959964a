// Stand-in for the Microsoft.AspNetCore.Hosting.WindowsServices library: RunAsService, which runs a
// web host as a Windows service. There is no Windows service manager here, so the host runs in the
// foreground, as host.Run() does, until it is stopped (Ctrl+C or SIGTERM).
namespace Microsoft.AspNetCore.Hosting
{
    public static class WebHostWindowsServiceExtensions
    {
        public static void RunAsService(this IWebHost host)
        {
            host.Run();
        }
    }
}
