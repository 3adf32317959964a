using System.Reflection;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.Tests;
using LormeVan.UI;
using Xunit;

namespace LormeVan.UI.Tests
{
    /// <summary>
    /// The database wizard (FMasterDatabase): the server, login and password typed into it are checked
    /// against the server before they are taken as the program's connection.
    /// </summary>
    [Collection("SqlServer")]
    public class MasterDatabaseTests
    {
        private readonly SqlServerFixture sql;

        public MasterDatabaseTests(SqlServerFixture sql) => this.sql = sql;

        private static bool TestDatabase(FMasterDatabase form, string server, string password)
        {
            Control(form, "tbServer").Text = server;
            Control(form, "tbUser").Text = "sa";
            Control(form, "tbPassword").Text = password;
            return (bool)typeof(FMasterDatabase).GetMethod("TestDatabase", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(form, new object[] { "master" });
        }

        private static Control Control(Form form, string name)
            => (Control)typeof(FMasterDatabase).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

        [Fact]
        public void TypedServer_IsCheckedAndBecomesTheConnection()
        {
            using (var form = new FMasterDatabase())
            {
                Assert.True(TestDatabase(form, sql.Server, sql.Password));
                Assert.Contains(sql.Server, CurrentSettings_v2.ConnectionString);
                Assert.Contains("Initial Catalog=master", CurrentSettings_v2.ConnectionString);
            }
        }

        [Fact]
        public void WrongPassword_IsRefusedAndTheConnectionStaysAsItWas()
        {
            using (var form = new FMasterDatabase())
            {
                CurrentSettings_v2.ConnectionString = "before";
                Assert.False(TestDatabase(form, sql.Server, "wrong"));
                Assert.Equal("before", CurrentSettings_v2.ConnectionString);
            }
        }
    }
}
