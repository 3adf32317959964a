using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using LormeVan.BusinesLogic;
using LormeVan.Database;
using Xunit;

namespace ReportEditor.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in (stubs/SqlServer) on a free loopback port, makes a LormeVan database on it and
    /// writes the program's settings file (App.json in a temporary profile) that names it, as the designers read it.
    /// </summary>
    public sealed class SqlServerFixture : IDisposable
    {
        private readonly Process server;

        public SqlServerFixture()
        {
            string home = Path.Combine(Path.GetTempPath(), "reporteditor-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            Environment.SetEnvironmentVariable("APPDATA", home);
            CurrentSettings_v2.IsStartRDP = true;
            // Messages go to the log file only: no message box stops a test.
            AppLogs.ShowMessage = (text, status) => { };

            string host, password = "Secret1";
            string standIn = Environment.GetEnvironmentVariable("SQL_STANDIN");
            if (!string.IsNullOrEmpty(standIn))
            {
                var builder = new System.Data.SqlClient.SqlConnectionStringBuilder(standIn);
                host = builder.DataSource;
                password = builder.Password;
            }
            else
            {
                int port = FreePort();
                host = $"127.0.0.1,{port}";
                string repo = FindRepo();
                string dll = Path.Combine(repo, "stubs", "SqlServer", "bin", "Debug", "net10.0", "SqlServer.dll");
                if (!File.Exists(dll))
                    Run("dotnet", $"build \"{Path.Combine(repo, "stubs", "SqlServer", "SqlServer.csproj")}\"");
                server = Process.Start(new ProcessStartInfo("dotnet", $"\"{dll}\" --port {port} --data \"{Path.Combine(home, "sqldata")}\" --sa-password {password}")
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

            string database = "Reports" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var manager = new DatabaseManager();
            manager.CreateDataBase($"Data Source={host};Initial Catalog=master;User ID=sa;Password={password}", database);
            DatabaseManager.GetConnectionString(out string cs, false, false, "sa", password, host, database);
            manager.CreateTables(cs, database);
            manager.VerifyingObjectsDB(cs);

            AppSettings.IsConfigExists();
            CurrentSettings_v2.SetSetting("ServerName", host);
            CurrentSettings_v2.SetSetting("DatabaseName", database);
            CurrentSettings_v2.SetSetting("DataBaseLogin", "sa");
            CurrentSettings_v2.SetSetting("DataBasePassword", password);
            CurrentSettings_v2.SetSetting("UseLocalDB", false);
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
