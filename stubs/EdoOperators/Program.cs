// Stands in for the EDO operators' web services (Platforma, Potok, CTT.by, Bidmart.by) that LormeVan's EDO
// connector (037, CylaRen.Methods) calls: one HTTP server on 127.0.0.1; the operators' addresses in LormeVan's
// configuration (EdoPlatformaUrl, EdoPotokUrl, EdoCttByUrl, EdoBidmartByUrl, EdoCryptoUrl) point at its /platforma/, /potok/,
// /cttby/, /bidmartby/ and /crypto/ (the crypto proxy CTT.by and Bidmart.by sign through). Accounts come from a JSON file
// (--accounts), documents are kept in memory.
using System;
using System.IO;
using System.Threading;

namespace EdoOperators
{
    public static class Program
    {
        /// <summary>EdoOperators.exe [--port 5170] [--accounts accounts.json]</summary>
        public static int Main(string[] args)
        {
            int port = 5170;
            string accounts = null;
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                if (args[i] == "--accounts") accounts = args[i + 1];
            }
            using (var server = new EdoOperatorsServer(port))
            {
                if (accounts != null)
                    server.LoadAccounts(File.ReadAllText(accounts));
                Console.WriteLine("EDO operators stand-in on " + server.Url);
                new ManualResetEvent(false).WaitOne();
            }
            return 0;
        }
    }
}
