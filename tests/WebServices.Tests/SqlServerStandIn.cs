using System.Diagnostics;
using System.Net;
using System.Net.Sockets;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace WebServices.Tests
{
    /// <summary>
    /// Runs the SQL Server stand-in (stubs/SqlServer) on a free port with a temporary data folder.
    /// </summary>
    public sealed class SqlServerStandIn : IDisposable
    {
        readonly Process process;
        readonly string dataFolder;
        readonly int port;

        public SqlServerStandIn()
        {
            dataFolder = Path.Combine(Path.GetTempPath(), "webservices-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dataFolder);
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            var start = new ProcessStartInfo("dotnet")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "SqlServer.dll"));
            start.ArgumentList.Add("--port");
            start.ArgumentList.Add(port.ToString());
            start.ArgumentList.Add("--data");
            start.ArgumentList.Add(dataFolder);
            process = Process.Start(start)!;
            process.OutputDataReceived += (s, e) => { };
            process.ErrorDataReceived += (s, e) => { };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            // Also when a fixture fails half-built and is never disposed.
            AppDomain.CurrentDomain.ProcessExit += (s, e) => Stop();

            var deadline = DateTime.UtcNow.AddSeconds(30);
            while (true)
            {
                try
                {
                    using var client = new TcpClient();
                    client.Connect(IPAddress.Loopback, port);
                    break;
                }
                catch (SocketException) when (DateTime.UtcNow < deadline && !process.HasExited)
                {
                    Thread.Sleep(100);
                }
            }
        }

        public string ConnectionString(string database) =>
            $"Server=127.0.0.1,{port};Database={database};User ID=sa;Password=Secret1;Encrypt=False;TrustServerCertificate=True";

        public void Dispose()
        {
            Stop();
        }

        void Stop()
        {
            lock (process)
            {
                if (!process.HasExited)
                {
                    process.Kill();
                    process.WaitForExit();
                }
            }
            try { Directory.Delete(dataFolder, true); } catch (IOException) { }
        }
    }
}
