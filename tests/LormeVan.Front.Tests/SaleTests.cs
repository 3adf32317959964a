using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using EReceiptType = LormeVan.BusinesLogic.EReceiptType;
using LormeVan.Modules.FrontOffice;
using LormeVan.TeltaRex.FrontOffice;
using LormeVan.Tests;
using LormeVan.UI;
using Xunit;
using static LormeVan.Front.Tests.Till;

namespace LormeVan.Front.Tests
{
    /// <summary>
    /// A sale at the till as Program.RunShop opens it, with the program's fiscal FakeDevice added from the device list and two
    /// goods as the goods catalogue makes them; the X and Z reports; closing the till. The steps run from a timer inside the
    /// till's own message loop, each through a control or the handler it is wired to.
    /// </summary>
    [Collection("SqlServer")]
    public class SaleTests
    {
        private readonly SqlServerFixture sql;
        private readonly List<string> printed = new List<string>();

        public SaleTests(SqlServerFixture sql)
        {
            this.sql = sql;
        }

        /// <summary>Program.Main's start behind the licence check, the fake register from the device list and two goods.</summary>
        private void StartWithRegisterAndGoods() => Start(sql, () =>
        {
            AddFakeRegister();
            // Two goods as the goods catalogue's "Добавить" makes them and their card saves them
            AddGoodOnCard("1", "Молоко 1л", "Молоко 1л", "4600000000015", 60m, 89.90m);
            AddGoodOnCard("2", "Хлеб белый", "Хлеб белый", "4600000000022", 30m, 45.50m);
        });

        /// <summary>Runs the till (Till.Run); the fake register's dialogs are answered "success" and counted.</summary>
        private string RunTill(params Func<FShopStatic, bool>[] steps) => Run(steps, printed);

        /// <summary>"Наличными": the button is not selectable, so the click is raised as a mouse click raises it.</summary>
        private static readonly Func<FShopStatic, bool> CashButton = Click(till => (Control)Field(till, "btnPayCash"));

        [Fact]
        public void Till_KeepsRunningPastItsTimerTicks()
        {
            StartWithRegisterAndGoods();
            string clock = null;
            var waitUntil = DateTime.Now.AddSeconds(2.5);
            string thrown = RunTill(new Func<FShopStatic, bool>[]
            {
                till => DateTime.Now > waitUntil,
                till => { clock = ((Control)Field(till, "lblTime")).Text; return true; },
            }.Concat(Close).ToArray());

            Assert.True(thrown == "", thrown);
            Assert.Equal(DateTime.Now.ToString("dd.MM.yy"), clock?.Substring(0, 8));
        }

        [Fact]
        public void Sale_OfTwoGoodsPaidInCash_IsPrintedSavedAndGivesChange()
        {
            StartWithRegisterAndGoods();
            OperationData sold = null;
            string change = null;
            var steps = new List<Func<FShopStatic, bool>>
            {
                // good 1 by its barcode, good 2 by its button
                Scan("4600000000015"),
                till =>
                {
                    var button = ((Control)Field(till, "flpGoods")).Controls.Cast<Control>().First(c => c.Tag?.GetType().GetProperty("ID")?.GetValue(c.Tag)?.Equals(2) == true);
                    button.GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(button, new object[] { EventArgs.Empty });
                    return true;
                },
                till => ((Control)Field(till, "lblTotal")).Text == "135.40",
                // less than the total is refused, the window stays
                CashButton,
                Pay(100),
                Answer("Недостаточно средств", DialogResult.OK),
                till => Question("Недостаточно средств") == null && Application.OpenForms.OfType<FPay_v2>().Any(f => f.Visible),
                Pay(500),

                till =>
                {
                    sold = (OperationData)Field(till, "opData");
                    change = ((Control)Field(till, "lblRest")).Text;
                    return Scalar("SELECT COUNT(*) FROM Operations") == 200;
                },
            };
            steps.AddRange(Close);
            string thrown = RunTill(steps.ToArray());

            Assert.True(thrown == "", thrown + sql.Messages);
            Assert.True(printed.Count == 1, printed.Count + sql.Messages);
            Assert.Equal("364.60", change);
            Assert.Equal(13540, Scalar("SELECT SUM(PaySum) FROM Payments WHERE PayType = 1"));
            Assert.Equal(100, Scalar($"SELECT COUNT(*) FROM Receipts WHERE ReceiptType = {(int)EReceiptType.Payment}"));
            Assert.Equal(-100, Scalar("SELECT Quantity FROM Store WHERE GoodID = 1"));
            Assert.Equal(-100, Scalar("SELECT Quantity FROM Store WHERE GoodID = 2"));
            Assert.Equal(-1, GoodStore.GetQuantity(GoodStore.GetQuantities(), 1, 0));
        }

        [Fact]
        public void UnknownBarcode_AddsNothingAndLeavesTheTillUsable()
        {
            StartWithRegisterAndGoods();
            FDictionary goods = null;
            bool waitOpen = true;
            var steps = new List<Func<FShopStatic, bool>>
            {
                // A new install opens the goods catalogue with the scanned text (MessageNotFindGood 0); the cashier closes it.
                till => { till.BeginInvoke(new Action(() => Scan("4600000099999")(till))); return true; },
                till => (goods = Application.OpenForms.OfType<FDictionary>().FirstOrDefault(f => f.Visible)) != null,
                till => { goods.Close(); return true; },
                till => ((Control)Field(till, "lblTotal")).Text == "0.00" && !Application.OpenForms.OfType<FDictionary>().Any(),
                till => { waitOpen = Application.OpenForms.OfType<FProcessView>().Any(f => f.Visible); return true; },
                Scan("4600000000015"),
                till => ((Control)Field(till, "lblTotal")).Text == "89.90",
            };
            steps.AddRange(Close);
            string thrown = RunTill(steps.ToArray());

            Assert.True(thrown == "", thrown + sql.Messages);
            Assert.False(waitOpen);
        }

        [Fact]
        public void ReportsXAndZ_ArePrintedOnTheFakeRegister()
        {
            StartWithRegisterAndGoods();
            var steps = new List<Func<FShopStatic, bool>>
            {
                Key(Keys.Control | Keys.X),
                till => printed.Count == 1,
                Key(Keys.Control | Keys.Z),
                till => { Answer("смен", DialogResult.Yes)(till); return printed.Count == 2; },
            };
            steps.AddRange(Close);
            string thrown = RunTill(steps.ToArray());

            Assert.True(thrown == "", thrown + sql.Messages);
            Assert.Equal(100, Scalar($"SELECT COUNT(*) FROM Receipts WHERE ReceiptType = {(int)EReceiptType.ReportX}"));
            Assert.Equal(100, Scalar($"SELECT COUNT(*) FROM Receipts WHERE ReceiptType = {(int)EReceiptType.ReportZ}"));
        }
    }
}
