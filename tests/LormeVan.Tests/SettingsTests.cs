using System;
using System.IO;
using System.Linq;
using LormeVan.BusinesLogic;
using LormeVan.Database;
using Xunit;

namespace LormeVan.Tests
{
    [Collection("SqlServer")]
    public class SettingsTests
    {
        public SettingsTests(SqlServerFixture sql)
        {
        }

        [Fact]
        public void AppJsonIsWrittenAndReadBack()
        {
            CurrentSettings_v2.AppConfigName = "Test" + Guid.NewGuid().ToString("N").Substring(0, 6);
            string file = Paths.PathDataApp + AppSettings.configFile_v2;

            // A first start writes the defaults.
            Assert.True(AppSettings.IsConfigExists());
            Assert.True(File.Exists(file));
            Assert.Equal("localhost", CurrentSettings_v2.DictSettings["ServerName"]);

            CurrentSettings_v2.SetSetting("ServerName", "127.0.0.1,1433");
            CurrentSettings_v2.SetSetting("DatabaseName", "Shop");
            CurrentSettings_v2.SetSetting("GroupColumnsCount", 3);

            // The next start reads them back into the settings and their static copies.
            CurrentSettings_v2.All.Clear();
            CurrentSettings_v2.GroupColumnsCount = 0;
            Assert.True(AppSettings.IsConfigExists());
            Assert.Equal("127.0.0.1,1433", CurrentSettings_v2.DictSettings["ServerName"]);
            Assert.Equal(3, CurrentSettings_v2.GroupColumnsCount);
            Assert.Equal(3, (int)CurrentSettings_v2.ToSetting("GroupColumnsCount"));
        }

        [Fact]
        public void ConnectionStringForSqlLoginAndWindowsAuthentication()
        {
            CurrentSettings_v2.AppConfigName = "Test" + Guid.NewGuid().ToString("N").Substring(0, 6);
            Assert.True(AppSettings.IsConfigExists());
            CurrentSettings_v2.SetSetting("ServerName", "127.0.0.1,1433", false);
            CurrentSettings_v2.SetSetting("DatabaseName", "Shop", false);
            CurrentSettings_v2.SetSetting("DataBaseLogin", "sa", false);
            CurrentSettings_v2.SetSetting("DataBasePassword", "Secret1", false);

            CurrentSettings_v2.SetSetting("UseLocalDB", false, false);
            AppSettings.GetConnectionString_v2();
            Assert.Equal("Data Source = 127.0.0.1,1433; Initial Catalog = Shop; User Id = sa; Password = Secret1", CurrentSettings_v2.ConnectionString);

            CurrentSettings_v2.SetSetting("UseLocalDB", true, false);
            AppSettings.GetConnectionString_v2();
            Assert.Contains("Integrated Security = true", CurrentSettings_v2.ConnectionString);
            Assert.Contains("Database = Shop", CurrentSettings_v2.ConnectionString);

            // The database wizard's form: Windows authentication on a named server.
            DatabaseManager.GetConnectionString(out string cs, true, false, "sa", "Secret1", "127.0.0.1,1433", "Shop");
            var builder = new System.Data.SqlClient.SqlConnectionStringBuilder(cs);
            Assert.True(builder.IntegratedSecurity);
            Assert.Equal("", builder.UserID);
            Assert.Equal("Shop", builder.InitialCatalog);
        }
    }
}
