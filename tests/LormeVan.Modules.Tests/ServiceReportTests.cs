using System;
using System.Data.SqlClient;
using System.Linq;
using IxvaTo;
using LormeVan.BusinesLogic;
using Xunit;

namespace LormeVan.Tests
{
    [Collection("SqlServer")]
    public class ServiceReportTests
    {
        private readonly SqlServerFixture sql;

        public ServiceReportTests(SqlServerFixture sql)
        {
            this.sql = sql;
        }

        private static int AddGood(string cs, string code, string name)
        {
            ModuleDatabase.Execute(cs, "INSERT INTO [Goods] ([Code], [DisplayName], [GroupID], [Status]) VALUES (@Code, @Name, 1, 1)",
                new SqlParameter("@Code", code), new SqlParameter("@Name", name));
            using (var connection = new SqlConnection(cs))
            {
                connection.Open();
                var command = new SqlCommand("SELECT [ID] FROM [Goods] WHERE [Code] = @Code", connection);
                command.Parameters.AddWithValue("@Code", code);
                return Convert.ToInt32(command.ExecuteScalar());
            }
        }

        /// <summary>A posted sale line (OperType 2, outgoing).</summary>
        private static void AddSale(string cs, int goodID, decimal quantity, decimal price, DateTime date, int objectID = 1)
        {
            ModuleDatabase.Execute(cs,
                "INSERT INTO [Operations] ([OperType], [DocPrefix], [DocNumber], [PartnerID], [GoodID], [AttributeID], [ObjectID], [Quantity], [Sign], " +
                "[PriceIn], [PriceOut], [PriceOutNotEdit], [Discount], [VatIn], [VatOut], [RoundSum], [CurrencyID], [CurrencyValue], [CreatedUserID], " +
                "[CreatedDateTime], [EditedUserID], [EditedDateTime], [EmployeeID], [DocInNote], [DocInDate], [Note], [MachineName], [Status], [Total]) " +
                "VALUES (2, '', 1, 1, @GoodID, 0, @ObjectID, @Quantity, -1, 0, @Price, @Price, 0, 0, 0, 0, 1, 1, 1, @Date, 1, @Date, 1, '', @Date, '', '', 1, @Total)",
                new SqlParameter("@GoodID", goodID), new SqlParameter("@ObjectID", objectID), new SqlParameter("@Quantity", quantity), new SqlParameter("@Price", price),
                new SqlParameter("@Total", quantity * price), new SqlParameter("@Date", date));
        }

        [Fact]
        public void GoodsAreRankedAbcByTheirShareOfSales()
        {
            string cs = ModuleDatabase.Create(sql);
            var day = new DateTime(2026, 3, 10, 12, 0, 0);
            AddSale(cs, AddGood(cs, "001", "Хлеб"), 70, 1, day);
            AddSale(cs, AddGood(cs, "002", "Молоко"), 20, 10, day);
            AddSale(cs, AddGood(cs, "003", "Соль"), 10, 2, day);
            // Out of the period: not counted, the good is listed with no sales, in class C.
            AddSale(cs, AddGood(cs, "004", "Сахар"), 500, 1, day.AddMonths(-1));

            var rows = SreviceReportQueryManager.GetDataABC(true, day.Date, true, day.Date.AddDays(1));

            Assert.Equal(new[] { "001", "002", "003", "004" }, rows.Select(r => r.GoodCode).ToArray());
            Assert.Equal(new[] { "A", "B", "C", "C" }, rows.Select(r => r.AbcQuantity).ToArray());
            Assert.Equal(0m, rows[3].SalesQuantity);
            Assert.Equal(100m, rows[0].AllSalesQuantity);
            Assert.Equal(0.7m, rows[0].PercentFromSalesQuantity);
            // By sum (70, 200, 20) the order of the classes differs.
            Assert.Equal("A", rows.Single(r => r.GoodCode == "002").AbcSalesPriceOut);
            Assert.Equal("C", rows.Single(r => r.GoodCode == "003").AbcSalesPriceOut);
        }

        [Fact]
        public void AbcReportOfTwoObjectsCountsTheSalesOfBoth()
        {
            string cs = ModuleDatabase.Create(sql);
            var day = new DateTime(2026, 3, 10, 12, 0, 0);
            AddSale(cs, AddGood(cs, "001", "Хлеб"), 70, 1, day);
            AddSale(cs, AddGood(cs, "002", "Молоко"), 30, 1, day, 2);
            AddSale(cs, AddGood(cs, "003", "Соль"), 10, 1, day, 3);

            // fABC passes the objects picked in its dialog as their IDs joined by commas.
            var rows = SreviceReportQueryManager.GetDataABC(true, day.Date, true, day.Date.AddDays(1), "1,2");

            // The good sold only on object 3 has no sales on the two objects.
            Assert.Equal(new[] { "001", "002", "003" }, rows.Select(r => r.GoodCode).ToArray());
            Assert.Equal(0m, rows[2].SalesQuantity);
            Assert.Equal(100m, rows[0].AllSalesQuantity);
        }

        [Fact]
        public void ActionLogIsFilteredBySourceStatusAndText()
        {
            ModuleDatabase.Create(sql);
            CurrentSettings_v2.ActiveUserID = 1;
            ApplicationLog.AddRecord(false, "Смена открыта", ELogStatus.Information, "Касса");
            ApplicationLog.AddRecord(false, "Ошибка печати", ELogStatus.Error, "Касса");
            ApplicationLog.AddRecord(false, "Ошибка обмена", ELogStatus.Error, "Обмен");

            Filters.Source = "Касса";
            Filters.Status = ((int)ELogStatus.Error).ToString();
            Filters.Message = "%печат%";
            Filters.usersID = "1";
            Filters.MachineName = Environment.MachineName;
            var log = SreviceReportQueryManager.GetLog(false, false);

            var row = Assert.Single(log);
            Assert.Equal("Ошибка печати", row.Message);
            Assert.Equal(ELogStatus.Error, row.Status);
            Assert.Contains("Касса", SreviceReportQueryManager.GetSource());
        }
    }
}
