using System.Net;
using AlteTix.Models;
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.TestHost;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Storage;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WebServices.Tests
{
    public class AlteTixTests : IDisposable
    {
        readonly SqlServerStandIn sql = new SqlServerStandIn();

        [Fact]
        public async Task TheServiceReadsSalesAndPaymentsOfTheLormeVanDatabase()
        {
            // As Program builds it, on a test server instead of a Windows service.
            using var host = WebHost.CreateDefaultBuilder()
                .UseStartup<AlteTix.Startup>()
                .ConfigureAppConfiguration(config => config.AddInMemoryCollection(new Dictionary<string, string?>
                {
                    ["ConnectionStrings:DefaultConnection"] = sql.ConnectionString("AlteTix"),
                }))
                .UseTestServer()
                .Build();
            await host.StartAsync();
            using var scope = host.Services.CreateScope();
            var db = scope.ServiceProvider.GetRequiredService<DatabaseContext>();
            // The tables as the LormeVan database has them (the columns the models read).
            db.GetService<IRelationalDatabaseCreator>().Create();
            db.Database.ExecuteSqlRaw("CREATE TABLE [Objects] ([ID] int IDENTITY(1, 1) NOT NULL, [DisplayName] nvarchar(255) NOT NULL)");
            db.Database.ExecuteSqlRaw("CREATE TABLE [Goods] ([ID] int IDENTITY(1, 1) NOT NULL, [Code] nvarchar(50) NOT NULL, [DisplayName] nvarchar(255) NOT NULL, [MeasureMain] nvarchar(50) NOT NULL)");
            db.Database.ExecuteSqlRaw("CREATE TABLE [OperationsTypes] ([ID] int NOT NULL, [Name] nvarchar(255) NOT NULL)");
            db.Database.ExecuteSqlRaw("CREATE TABLE [PaymentsTypes] ([ID] int IDENTITY(1, 1) NOT NULL, [Name] nvarchar(50) NOT NULL)");
            db.Database.ExecuteSqlRaw("CREATE TABLE [Operations] ([ID] int IDENTITY(1, 1) NOT NULL, [OperType] int NOT NULL, [DocNumber] int NOT NULL, [GoodID] int NOT NULL, [ObjectID] int NOT NULL, [Quantity] float NOT NULL, [PriceIn] float NOT NULL, [PriceOut] float NOT NULL, [Discount] float NOT NULL, [CreatedDateTime] datetime NOT NULL)");
            db.Database.ExecuteSqlRaw("CREATE TABLE [Payments] ([ID] int IDENTITY(1, 1) NOT NULL, [OperType] int NOT NULL, [DocNumber] int NOT NULL, [ObjectID] int NOT NULL, [PaySum] float NOT NULL, [PayType] int NOT NULL, [CreatedDate] datetime NOT NULL)");
            var sold = new DateTime(2026, 3, 2, 10, 30, 0);
            db.Database.ExecuteSql($"INSERT INTO [Objects] ([DisplayName]) VALUES ({"Shop"})");
            db.Database.ExecuteSql($"INSERT INTO [Goods] ([Code], [DisplayName], [MeasureMain]) VALUES ({"001"}, {"Bread"}, {"pcs"})");
            db.Database.ExecuteSql($"INSERT INTO [OperationsTypes] ([ID], [Name]) VALUES ({2}, {"Sale"})");
            db.Database.ExecuteSql($"INSERT INTO [PaymentsTypes] ([Name]) VALUES ({"Cash"})");
            db.Database.ExecuteSql($"INSERT INTO [Operations] ([OperType], [DocNumber], [GoodID], [ObjectID], [Quantity], [PriceIn], [PriceOut], [Discount], [CreatedDateTime]) VALUES ({2}, {5}, {1}, {1}, {2.0}, {30.0}, {45.5}, {0.0}, {sold})");
            db.Database.ExecuteSql($"INSERT INTO [Payments] ([OperType], [DocNumber], [ObjectID], [PaySum], [PayType], [CreatedDate]) VALUES ({2}, {5}, {1}, {91.0}, {1}, {sold})");

            var operation = Assert.Single(db.Operations);
            var payment = Assert.Single(db.Payments);
            var response = await host.GetTestClient().GetAsync("/");

            Assert.Equal((2, 5, 2m, 45.5m, sold), (operation.OperType, operation.DocNumber, operation.Quantity, operation.PriceOut, operation.CreatedDateTime));
            Assert.Equal((5, 91m, 1), (payment.DocNumber, payment.PaySum, payment.PayType));
            Assert.Equal("Shop", Assert.Single(db.Objects).DisplayName);
            Assert.Equal("pcs", Assert.Single(db.Goods).MeasureMain);
            Assert.Equal("Sale", Assert.Single(db.OperType).Name);
            Assert.Equal("Cash", Assert.Single(db.PayType).Name);
            // No controllers and no static files are shipped.
            Assert.Equal(HttpStatusCode.NotFound, response.StatusCode);
        }

        public void Dispose()
        {
            sql.Dispose();
        }
    }
}
