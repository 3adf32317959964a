using System;
using System.Linq;
using System.Windows.Forms;
using LormeVan.TeltaRex.FrontOffice;
using LormeVan.Tests;
using Xunit;
using static LormeVan.Front.Tests.Till;

namespace LormeVan.Front.Tests
{
    /// <summary>
    /// The till's texts that Lang values give with the numbers the till formats into them.
    /// </summary>
    [Collection("SqlServer")]
    public class TillTextsTests
    {
        private readonly SqlServerFixture sql;

        public TillTextsTests(SqlServerFixture sql)
        {
            this.sql = sql;
        }

        [Fact]
        public void TotalsLabel_ShowsQuantityAndSumsOfTheReceipt()
        {
            // Program.Main's start behind the licence check, with the till as the start module, and a good as the goods
            // catalogue's card makes it: code, name, print name, barcode, purchase and sale price
            Start(sql, () => AddGoodOnCard("1", "Молоко 1л", "Молоко 1л", "4600000000015", 60m, 89.90m), newDeviceList: false);

            // RunShop as Program.Main calls it; the good is scanned twice, then the till is closed
            string totals = null;
            string thrown = Run(new Func<FShopStatic, bool>[]
            {
                Scan("4600000000015"),
                Scan("4600000000015"),
                till =>
                {
                    if (((Control)Field(till, "lblTotal")).Text != "179.80") return false;
                    totals = ((Control)Field(till, "lblTotaQuantity")).Text;
                    return true;
                },
            }.Concat(Close).ToArray());

            Assert.True(thrown == "", thrown + sql.Messages);
            Assert.Equal("Всего кол-во: 2.00\nБез скидки: 179.80\nСкидка: 0.00", totals);
        }
    }
}
