using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using LormeVan.BusinesLogic;
using Xunit;

namespace NortaDor.Tests
{
    /// <summary>
    /// The SQL Server stand-in (stubs/SqlServer): the one CI names in SQL_STANDIN, or one started here on a free
    /// loopback port. The program's log files go to a temporary folder.
    /// </summary>
    public sealed class SqlServerFixture : IDisposable
    {
        private readonly Process server;

        /// <summary>Server as the wizard's field takes it: "host,port"</summary>
        public string Server { get; }

        public string Password { get; } = "Secret1";

        public SqlServerFixture()
        {
            string home = Path.Combine(Path.GetTempPath(), "nortador-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            Environment.SetEnvironmentVariable("APPDATA", home);
            CurrentSettings_v2.IsStartRDP = true;

            string standIn = Environment.GetEnvironmentVariable("SQL_STANDIN");
            if (!string.IsNullOrEmpty(standIn))
            {
                var builder = new System.Data.SqlClient.SqlConnectionStringBuilder(standIn);
                Server = builder.DataSource;
                Password = builder.Password;
                return;
            }

            int port = FreePort();
            Server = $"127.0.0.1,{port}";
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (dir != null && !Directory.Exists(Path.Combine(dir.FullName, "stubs", "SqlServer")))
                dir = dir.Parent;
            string project = Path.Combine(dir?.FullName ?? throw new DirectoryNotFoundException("stubs/SqlServer"), "stubs", "SqlServer");
            string dll = Path.Combine(project, "bin", "Debug", "net10.0", "SqlServer.dll");
            if (!File.Exists(dll))
                using (var build = Process.Start(new ProcessStartInfo("dotnet", $"build \"{project}\"") { UseShellExecute = false }))
                    build.WaitForExit();

            server = Process.Start(new ProcessStartInfo("dotnet", $"\"{dll}\" --port {port} --data \"{Path.Combine(home, "sqldata")}\" --sa-password {Password}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            });
            string line;
            while ((line = server.StandardOutput.ReadLine()) != null && !line.Contains("listening"))
            {
            }
            server.StandardOutput.BaseStream.CopyToAsync(Stream.Null);
            server.StandardError.BaseStream.CopyToAsync(Stream.Null);
        }

        public string ConnectionString(string database)
            => $"Data Source={Server};Initial Catalog={database};User ID=sa;Password={Password}";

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
    }

    [CollectionDefinition("SqlServer")]
    public class SqlServerCollection : ICollectionFixture<SqlServerFixture>
    {
    }
}
