// Stands in for Microsoft SQL Server: listens on 127.0.0.1, speaks TDS to the SqlClient drivers and
// hands every statement on to SQLite, one file per database in the data folder.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServerStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 1433;
            string data = Path.Combine(Directory.GetCurrentDirectory(), "sqldata");
            string password = Environment.GetEnvironmentVariable("SA_PASSWORD");
            string usersFile = null;
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[++i]); break;
                    case "--data": data = args[++i]; break;
                    case "--sa-password": password = args[++i]; break;
                    case "--users": usersFile = args[++i]; break;
                    default:
                        Console.Error.WriteLine("usage: SqlServer [--port 1433] [--data DIR] [--sa-password PWD] [--users FILE]");
                        return 2;
                }
            }
            var server = new Server(data, password, usersFile);
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}, data in {Path.GetFullPath(data)}");
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                client.NoDelay = true;
                var thread = new Thread(() => new TdsSession(server, client).Run()) { IsBackground = true };
                thread.Start();
            }
        }
    }
}
