// Stands in for the Mercury (VETIS) web services of api.vetrf.ru (see VetisServer.cs).
// Usage: Vetis.exe [--address 127.0.0.1:8090] [--data vetis.xml]; LormeVan's appSetting VetisApiUrl points at it.
using System;
using System.IO;
using System.Threading;
using System.Xml.Linq;

namespace Vetis
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string address = "127.0.0.1:8090", data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "vetis.xml");
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--address") address = args[++i];
                else if (args[i] == "--data") data = args[++i];
            }
            using (var server = new VetisServer(address, XElement.Load(data)))
            {
                Console.WriteLine("VETIS stand-in on " + server.Url);
                new ManualResetEvent(false).WaitOne();
            }
            return 0;
        }
    }
}
