using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.TeltaRex.FrontOffice;
using LormeVan.Tests;
using Xunit;
using static LormeVan.Front.Tests.Till;

namespace LormeVan.Front.Tests
{
    /// <summary>
    /// Payments at the till as Program.RunShop opens it (start, fake register and goods as in SaleTests): a card sale whose
    /// register answers after the till's timer has ticked, and a refund of a sold good.
    /// </summary>
    [Collection("SqlServer")]
    public class TillPaymentTests
    {
        private readonly SqlServerFixture sql;
        private readonly List<string> printed = new List<string>();

        /// <summary>How long the fake register's window waits for its answer, as a person reading it.</summary>
        private TimeSpan registerAnswersAfter = TimeSpan.Zero;

        public TillPaymentTests(SqlServerFixture sql)
        {
            this.sql = sql;
        }

        /// <summary>Program.Main's start behind the licence check, the fake register from the device list and a good.</summary>
        private void StartWithRegisterAndGood() => Start(sql, () =>
        {
            AddFakeRegister();
            AddGoodOnCard("1", "Молоко 1л", "Молоко 1л", "4600000000015", 60m, 89.90m);
        });

        /// <summary>Runs the till (Till.Run); the fake register's window is answered "success" once it has been open registerAnswersAfter.</summary>
        private string RunTill(params Func<FShopStatic, bool>[] steps) => Run(steps, printed, registerAnswersAfter);

        private static readonly Func<FShopStatic, bool> ScanGood = till =>
            Scan("4600000000015")(till) && ((Control)Field(till, "lblTotal")).Text == "89.90";

        /// <summary>A button of the till that is not selectable: the click is raised as a mouse click raises it.</summary>
        private static Func<FShopStatic, bool> Click(string button) => Till.Click(till => (Control)Field(till, button));

        private Func<FShopStatic, bool> Saved(string sqlText, int count) => till => Scalar(sqlText) == count;

        [Fact]
        public void CardSale_RegisterAnsweringAfterTheTimerTicked_IsSaved()
        {
            StartWithRegisterAndGood();
            registerAnswersAfter = TimeSpan.FromSeconds(2.5);
            var rowNames = new List<string>();
            var steps = new List<Func<FShopStatic, bool>>
            {
                ScanGood,
                Click("btnPayCard"),
                Pay(null, rowNames),
                Saved("SELECT COUNT(*) FROM Payments", 100),
                till => Saved("SELECT COUNT(*) FROM Operations", 100)(till) && ((Control)Field(till, "lblTotal")).Text == "89.90",
            };
            steps.AddRange(Close);
            string thrown = RunTill(steps.ToArray());

            Assert.True(thrown == "", thrown + sql.Messages);
            Assert.Single(printed);
            Assert.Equal(8990, Scalar($"SELECT SUM(PaySum) FROM Payments WHERE PayType = {(int)ECodeTypePay.Card}"));
            Assert.Equal(-100, Scalar("SELECT Quantity FROM Store WHERE GoodID = 1"));
            Assert.Equal(new[] { "Наличными", "По счёту", "Картой", "Предоплатой", "Бонусами", "Сертификатом" }, rowNames);
        }

        [Fact]
        public void Refund_OfASoldGood_WritesItsLinesAndReturnsTheStock()
        {
            StartWithRegisterAndGood();
            string change = null;
            var steps = new List<Func<FShopStatic, bool>>
            {
                ScanGood,
                Click("btnPayCash"),
                Pay(100),
                Saved($"SELECT COUNT(*) FROM Operations WHERE OperType = {(int)ECodeOperationType.Sale}", 100),
                // the good brought back: in the receipt again, then "Возврат", its number box left as it is, the sum in cash
                ScanGood,
                Click("btnRefundClient"),
                till =>
                {
                    var refund = Application.OpenForms.OfType<FRefundClient>().FirstOrDefault(f => f.Visible);
                    refund?.BeginInvoke(new Action(refund.AcceptButton.PerformClick));
                    return refund != null;
                },
                Pay(89.90m),
                Saved($"SELECT COUNT(*) FROM Operations WHERE OperType = {(int)ECodeOperationType.RefundClient}", 100),
                till => { change = ((Control)Field(till, "lblRest")).Text; return true; },
            };
            steps.AddRange(Close);
            string thrown = RunTill(steps.ToArray());

            Assert.True(thrown == "", thrown + sql.Messages);
            Assert.Equal(0, Scalar("SELECT Quantity FROM Store WHERE GoodID = 1"));
            Assert.Equal(8990, Scalar($"SELECT SUM(PaySum) FROM Payments WHERE OperType = {(int)ECodeOperationType.RefundClient}"));
            Assert.Equal(8990, Scalar($"SELECT SUM(TotalSum) FROM Receipts WHERE OperType = {(int)ECodeOperationType.RefundClient}"));
            Assert.Equal("0.00", change);
        }
    }
}
