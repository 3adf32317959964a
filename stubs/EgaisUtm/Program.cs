// Stands in for UTM, the EGAIS transport module on the shop's machine (see UtmServer.cs).
// Usage: EgaisUtm.exe --address 127.0.0.1:8080 [--fsrarid 030000000000]
using System;
using System.Threading;

namespace EgaisUtm
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string address = "127.0.0.1:8080", fsrarId = null;
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--address") address = args[++i];
                else if (args[i] == "--fsrarid") fsrarId = args[++i];
            }
            using (var server = new UtmServer(address, fsrarId))
            {
                Console.WriteLine("UTM stand-in on " + server.Url);
                new ManualResetEvent(false).WaitOne();
            }
            return 0;
        }
    }
}
