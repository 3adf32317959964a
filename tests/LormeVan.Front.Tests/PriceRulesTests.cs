using System.Text;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.Tests;
using Xunit;

namespace LormeVan.Front.Tests
{
    /// <summary>The till's price rules (ApplyPricesRules): the names of the rules that applied are what it shows.</summary>
    [Collection("SqlServer")]
    public class PriceRulesTests
    {
        private readonly SqlServerFixture sql;

        public PriceRulesTests(SqlServerFixture sql)
        {
            this.sql = sql;
        }

        [Fact]
        public void AppliedRules_AreNamedForTheTill()
        {
            CurrentSettings_v2.ConnectionString = sql.NewDatabase();
            CurrentSettings_v2.dsGlobalData = new dsGlobalData();
            using (var cn = new System.Data.SqlClient.SqlConnection(CurrentSettings_v2.ConnectionString))
            {
                cn.Open();
                var cmd = new System.Data.SqlClient.SqlCommand("INSERT INTO [PricesRules] ([Name], [Script], [Status]) VALUES (N'Скидка', N'return true;', 1), (N'Не сработало', N'return false;', 1), (N'Выключено', N'return true;', 0)", cn);
                cmd.ExecuteNonQuery();
            }

            var sb = new StringBuilder();
            Assert.True(new MethodsRules(CurrentSettings_v2.dsGlobalData).ActivateRules(new BindingSource(), new OperationData(), sbActiveRules: sb), sql.Messages);
            Assert.Equal("Скидка", sb.ToString());
        }
    }
}
