using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using LormeVan.BusinesLogic;
using Xunit;

namespace LormeVan.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in (stubs/SqlServer) on a free loopback port for the tests of one collection,
    /// and sends the program's files (App.json, logs) to a temporary folder.
    /// </summary>
    public sealed class SqlServerFixture : IDisposable
    {
        private readonly Process server;

        /// <summary>Server as the program's settings name it: "host,port"</summary>
        public string Server { get; }

        public string Password { get; } = "Secret1";

        public string DataDir { get; }

        public string Messages => messages.ToString();

        private readonly System.Text.StringBuilder messages = new System.Text.StringBuilder();

        public SqlServerFixture()
        {
            // The program keeps its files under the user's profile when started over RDP;
            // the tests point that profile at a fresh folder.
            string home = Path.Combine(Path.GetTempPath(), "lormevan-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            Environment.SetEnvironmentVariable("APPDATA", home);
            CurrentSettings_v2.IsStartRDP = true;
            AppLogs.ShowMessage = (text, status) => { lock (messages) messages.AppendLine($"[{status}] {text}"); };

            // CI starts the stand-in once and names it in SQL_STANDIN; otherwise the tests start their own.
            string standIn = Environment.GetEnvironmentVariable("SQL_STANDIN");
            if (!string.IsNullOrEmpty(standIn))
            {
                var builder = new System.Data.SqlClient.SqlConnectionStringBuilder(standIn);
                Server = builder.DataSource;
                Password = builder.Password;
                return;
            }

            DataDir = Path.Combine(home, "sqldata");
            int port = FreePort();
            Server = $"127.0.0.1,{port}";
            string repo = FindRepo();
            string dll = Path.Combine(repo, "stubs", "SqlServer", "bin", "Debug", "net10.0", "SqlServer.dll");
            if (!File.Exists(dll))
                Run("dotnet", $"build \"{Path.Combine(repo, "stubs", "SqlServer", "SqlServer.csproj")}\"");

            server = Process.Start(new ProcessStartInfo("dotnet", $"\"{dll}\" --port {port} --data \"{DataDir}\" --sa-password {Password}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            });
            string line;
            var deadline = DateTime.Now.AddSeconds(60);
            while ((line = server.StandardOutput.ReadLine()) != null && DateTime.Now < deadline)
            {
                if (line.Contains("listening"))
                    break;
            }
            server.StandardOutput.BaseStream.CopyToAsync(Stream.Null);
            server.StandardError.BaseStream.CopyToAsync(Stream.Null);
        }

        public string ConnectionString(string database, string password = null)
            => $"Data Source={Server};Initial Catalog={database};User ID=sa;Password={password ?? Password};Connect Timeout=10";

        /// <summary>A new shop database as the database wizard makes it (create, objects, verification); returns its connection string.</summary>
        public string NewDatabase()
        {
            string name = "Shop" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var manager = new LormeVan.Database.DatabaseManager();
            Assert.True(manager.CreateDataBase(ConnectionString("master"), name));
            LormeVan.Database.DatabaseManager.GetConnectionString(out string cs, false, false, "sa", Password, Server, name);
            Assert.True(manager.CreateTables(cs, name));
            Assert.True(manager.VerifyingObjectsDB(cs));
            return cs;
        }

        public void Dispose()
        {
            try
            {
                if (server != null && !server.HasExited)
                    server.Kill();
            }
            catch (InvalidOperationException)
            {
            }
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static string FindRepo()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (dir != null && !Directory.Exists(Path.Combine(dir.FullName, "stubs", "SqlServer")))
                dir = dir.Parent;
            return dir?.FullName ?? throw new DirectoryNotFoundException("stubs/SqlServer");
        }

        private static void Run(string file, string args)
        {
            using (var p = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false }))
                p.WaitForExit();
        }
    }

    [CollectionDefinition("SqlServer")]
    public class SqlServerCollection : ICollectionFixture<SqlServerFixture>
    {
    }
}
