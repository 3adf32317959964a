/*
 * Starts the web host as a Windows service, with the content root set to the folder that holds the
 * executable.
 */
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Hosting;
using System.Diagnostics;
using System.IO;

namespace AlteTix
{
    public class Program
    {
        
        public static void Main(string[] args)
        {
            // получить полный путь для контентной папки
            string exePath = Process.GetCurrentProcess().MainModule.FileName;
            // A Windows service does not start in its own folder, so this is what lets
            // configuration and static files be found next to the executable.
            string pathToContentRoot = Path.GetDirectoryName(exePath);

            IWebHost host = WebHost.CreateDefaultBuilder(args)
                .UseContentRoot(pathToContentRoot)
                .UseStartup<Startup>()
                .Build();
            

            // запускаем как Windows-сервис
            host.RunAsService();
        }
    }
}
