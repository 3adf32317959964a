using System.Diagnostics;
using System.Net.Http.Json;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using ZalmeTro.Models;

namespace WebServices.Tests
{
    /// <summary>
    /// ZalmeTro over a shop database that LormeVan itself made (its DatabaseManager, run under Mono as the wizard runs it):
    /// the tablets' orders and the mobile terminal's documents are written into the program's own tables.
    /// </summary>
    public sealed class LormeVanDatabaseTests : IDisposable
    {
        readonly SqlServerStandIn sql = new SqlServerStandIn();
        readonly WebApplicationFactory<ZalmeTro.Program> factory;
        readonly HttpClient client;

        public LormeVanDatabaseTests()
        {
            string server = Regex.Match(sql.ConnectionString("master"), @"Server=([^;]+)").Groups[1].Value;
            string repo = AppContext.BaseDirectory;
            while (!Directory.Exists(Path.Combine(repo, "LormeVan")))
                repo = Path.GetDirectoryName(repo)!;
            string script = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".cs");
            File.WriteAllText(script,
                "LormeVan.BusinesLogic.CurrentSettings_v2.IsStartRDP = true;\n" +
                "var manager = new LormeVan.Database.DatabaseManager();\n" +
                $"manager.CreateDataBase(\"Data Source={server};Initial Catalog=master;User ID=sa;Password=Secret1\", \"Shop\");\n" +
                "string cs;\n" +
                $"LormeVan.Database.DatabaseManager.GetConnectionString(out cs, false, false, \"sa\", \"Secret1\", \"{server}\", \"Shop\");\n" +
                "Console.WriteLine(manager.CreateTables(cs, \"Shop\") && manager.VerifyingObjectsDB(cs));\n");
            var start = new ProcessStartInfo("csharp") { UseShellExecute = false, RedirectStandardOutput = true };
            start.ArgumentList.Add("-r:" + Path.Combine(repo, "LormeVan", "bin", "Debug", "net48", "LormeVan.exe"));
            start.ArgumentList.Add(script);
            start.Environment["XDG_CONFIG_HOME"] = start.Environment["APPDATA"] = Path.GetTempPath();
            using (var mono = Process.Start(start)!)
            {
                string made = mono.StandardOutput.ReadToEnd();
                mono.WaitForExit();
                Assert.True(made.TrimEnd().EndsWith("True"), made);
            }

            factory = new WebApplicationFactory<ZalmeTro.Program>().WithWebHostBuilder(builder =>
                builder.ConfigureAppConfiguration((context, config) =>
                    config.AddInMemoryCollection(new Dictionary<string, string?> { ["ConnectionStrings:DefaultConnection"] = sql.ConnectionString("Shop") })));
            client = factory.CreateClient();
        }

        T Read<T>(Func<DatabaseContext, T> read)
        {
            using var scope = factory.Services.CreateScope();
            return read(scope.ServiceProvider.GetRequiredService<DatabaseContext>());
        }

        [Fact]
        public async Task AddOrder_IsWrittenIntoTheProgramsOrders()
        {
            var response = await client.PostAsync("api/restaurant/addorder",
                JsonContent.Create(new Orders { ObjectID = 1, TableID = 0, PartnerID = 1, UserID = 1, CreatedDateTime = DateTime.Now, Status = 1 }));
            Assert.True(response.IsSuccessStatusCode, await response.Content.ReadAsStringAsync());

            var order = Read(db => db.Orders.AsNoTracking().Single());
            Assert.Equal((1, 1, 1), (order.DocNumber, order.SecondNumber, order.Status));
        }

        [Fact]
        public async Task SaveOperation_IsWrittenIntoTheProgramsOperations()
        {
            var response = await client.PostAsync("api/saveoperation?OperationType=1&ObjectId=1",
                JsonContent.Create(new[] { new OperationsMobile { GoodID = 1, Quantity = 3, PriceIn = 10, PriceOut = 15 } }));
            Assert.True(response.IsSuccessStatusCode, await response.Content.ReadAsStringAsync());

            var line = Read(db => db.Operations.AsNoTracking().Single());
            Assert.Equal((1, 3m, 1, 30m), (line.OperType, line.Quantity, line.Sign, line.Total));
        }

        public void Dispose()
        {
            client.Dispose();
            factory.Dispose();
            sql.Dispose();
        }
    }
}
