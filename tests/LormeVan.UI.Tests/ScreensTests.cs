using System;
using LormeVan.BusinesLogic;
using LormeVan.Tests;
using LormeVan.UI.Dictionaries.FormsEdit;
using Xunit;

namespace LormeVan.UI.Tests
{
    /// <summary>
    /// Screens that nothing opens yet open on a new database: InitializeComponent and Load run without a fault.
    /// </summary>
    [Collection("SqlServer")]
    public class ScreensTests
    {
        private readonly SqlServerFixture sql;

        public ScreensTests(SqlServerFixture sql) => this.sql = sql;

        [Fact]
        public void ScreensNothingCallsOpenOnANewDatabase()
        {
            using (var alcohol = new FAlcohoEdit(new GoodAlcohol(), new Good_v3()))
            {
                alcohol.Show();
                Assert.True(alcohol.Visible, sql.Messages);
            }

            var car = new PartnerProperty { Code = "A123BC", Name = "{\"Brand\":\"Lada\",\"Year\":2015,\"Mileage\":1000}" };
            using (var edit = new FPartnerPropertyAutoEdit(car))
            {
                edit.Show();
                Assert.Equal("A123BC", edit.Controls.Find("ktbCarNumber", true)[0].Text);
                Assert.Equal("Lada", edit.Controls.Find("ktbBrand", true)[0].Text);
            }
        }
    }
}
