using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using LormeVan.BusinesLogic;
using LormeVan.Database;
using Xunit;

namespace LormeVan.Tests
{
    [Collection("SqlServer")]
    public class DatabaseTests
    {
        private readonly SqlServerFixture sql;

        public DatabaseTests(SqlServerFixture sql)
        {
            this.sql = sql;
        }

        private static object Scalar(string connectionString, string query)
        {
            using (var connection = new SqlConnection(connectionString))
            {
                connection.Open();
                return new SqlCommand(query, connection).ExecuteScalar();
            }
        }

        /// <summary>A new database as the database wizard makes it: create, build the objects, verify them.</summary>
        private string NewDatabase()
        {
            string name = "Shop" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var manager = new DatabaseManager();
            Assert.True(manager.TestConnection(sql.ConnectionString("master"), false, true));
            Assert.True(manager.CreateDataBase(sql.ConnectionString("master"), name));
            DatabaseManager.GetConnectionString(out string cs, false, false, "sa", sql.Password, sql.Server, name);
            Assert.True(manager.CreateTables(cs, name));
            Assert.True(manager.VerifyingObjectsDB(cs));
            return cs;
        }

        [Fact]
        public void NewDatabaseGetsItsObjectsAndVersion()
        {
            string cs = NewDatabase();

            // Version written by the verification, seed rows of the inline and the embedded scripts.
            Assert.Equal("210317", Convert.ToString(Scalar(cs, "SELECT [KeyValue] FROM [Configuration] WHERE [KeyName] = 'SupportVersionDB'")));
            Assert.Equal(1, Convert.ToInt32(Scalar(cs, "SELECT COUNT([ID]) FROM [Users]")));
            Assert.Equal(18, Convert.ToInt32(Scalar(cs, "SELECT COUNT([ID]) FROM [OperationsTypes]")));
            Assert.Equal(6, Convert.ToInt32(Scalar(cs, "SELECT COUNT([ID]) FROM [CashTypes]")));
            Assert.True(DatabaseManager.CheckWhoseDatabase(new SqlConnectionStringBuilder(cs).InitialCatalog, false, false, "sa", sql.Password, sql.Server));

            // A second verification finds the current version and changes nothing.
            Assert.True(new DatabaseManager().VerifyingObjectsDB(cs));
            Assert.Equal(18, Convert.ToInt32(Scalar(cs, "SELECT COUNT([ID]) FROM [OperationsTypes]")));
        }

        [Fact]
        public void StoredProceduresOfTheScriptsWork()
        {
            string cs = NewDatabase();
            using (var connection = new SqlConnection(cs))
            {
                connection.Open();
                var command = new SqlCommand("sp_GetUsers", connection) { CommandType = System.Data.CommandType.StoredProcedure };
                using (var reader = command.ExecuteReader())
                {
                    Assert.True(reader.Read());
                    Assert.Equal("Супер пользователь", reader["DisplayName"]);
                }
            }
        }

        [Fact]
        public void ApplicationLogRecordsAnEntry()
        {
            CurrentSettings_v2.ConnectionString = NewDatabase();
            CurrentSettings_v2.ActiveUserID = 1;

            Assert.True(ApplicationLog.AddRecord("Проверка журнала", ELogStatus.Warning, "Tests"));

            Assert.Equal((int)ELogStatus.Warning, Convert.ToInt32(Scalar(CurrentSettings_v2.ConnectionString,
                "SELECT [Status] FROM [ApplicationLog] WHERE [MessageSource] = 'Tests' AND [Message] = N'Проверка журнала'")));
        }

        [Fact]
        public void BusinessClassWritesAndReadsBack()
        {
            CurrentSettings_v2.ConnectionString = NewDatabase();
            var barcode = new GoodBarcode { GoodID = 1, Barcode = "4600000000017", Ratio = 6, Measure = "уп" };

            Assert.True(barcode.Add());
            Assert.True(GoodBarcode.GetAll());

            var read = TeltaRexData.Barcodes.Single(b => b.ID == barcode.ID);
            Assert.Equal("4600000000017", read.Barcode);
            Assert.Equal(6m, read.Ratio);
            Assert.Equal("уп", read.Measure);
        }

        [Fact]
        public void WrongPasswordIsRefusedWithLoginError()
        {
            Assert.False(new DatabaseManager().TestConnection(sql.ConnectionString("master", "wrong"), false, true));

            string log = File.ReadAllText(Paths.PathDataApp + @"Logs\" + DateTime.Now.ToString("yyyy-MM-dd") + ".log");
            Assert.Contains("Указан не верный логин или пароль", log);
        }

        [Fact]
        public void NoServerMeansNoConnectionAndNoLogRecord()
        {
            string cs = "Data Source=127.0.0.1,1;Initial Catalog=master;User ID=sa;Password=x;Connect Timeout=3";

            Assert.False(DatabaseManager.TestConnection(cs));

            CurrentSettings_v2.ConnectionString = cs;
            Assert.False(ApplicationLog.AddRecord("нет сервера"));
        }
    }
}
