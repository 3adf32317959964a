using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DorroTra.FP.FakeDevice;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using LormeVan.DeviceManager.Models.Devices_v3;
using LormeVan.TeltaRex.FrontOffice;
using LormeVan.UI;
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

        [Fact]
        public void Sale_FirstWriteFailing_RetriedByTheCashier_IsSaved()
        {
            StartWithRegisterAndGood();
            // the register's window is answered by the steps below, once the sale's line is spoilt
            registerAnswersAfter = TimeSpan.FromMinutes(5);
            var answered = new List<FFakeCodes>();
            System.Data.DataRow line = null;
            object note = null;
            var steps = new List<Func<FShopStatic, bool>>
            {
                ScanGood,
                Click("btnPayCash"),
                Pay(100),
                // while the receipt prints, the sale's line loses its note (NOT NULL in Operations): the first write fails
                till =>
                {
                    if (Open<FFakeCodes>() == null) return false;
                    line = ((System.Data.DataTable)Field(till, "dtOperations")).Rows[0];
                    note = line["Note"];
                    line["Note"] = DBNull.Value;
                    return true;
                },
                RegisterAnswers(0, answered),
                // the note is back when the cashier answers "save again"
                till =>
                {
                    if (Question("Попробовать сохранить") == null) return false;
                    line["Note"] = note;
                    return Answer("Попробовать сохранить", DialogResult.Yes)(till);
                },
                Saved($"SELECT COUNT(*) FROM Operations WHERE OperType = {(int)ECodeOperationType.Sale}", 100),
            };
            steps.AddRange(Close);
            string thrown = RunTill(steps.ToArray());

            Assert.True(thrown == "", thrown + sql.Messages);
            Assert.Equal(-100, Scalar("SELECT Quantity FROM Store WHERE GoodID = 1"));
        }

        /// <summary>The register window that is open and not yet answered, answered with the code (0 success, 1 no connection).</summary>
        private static Func<FShopStatic, bool> RegisterAnswers(int code, List<FFakeCodes> answered) => till =>
        {
            var fake = Application.OpenForms.OfType<FFakeCodes>().FirstOrDefault(f => f.Visible && !answered.Contains(f));
            if (fake == null) return false;
            answered.Add(fake);
            fake.resultCode = code;
            fake.Close();
            return true;
        };

        /// <summary>The goods' IDs that the query gives, in order.</summary>
        private static List<int> Goods(string sqlText)
        {
            var goods = new List<int>();
            using (var connection = new System.Data.SqlClient.SqlConnection(CurrentSettings_v2.ConnectionString))
            using (var command = new System.Data.SqlClient.SqlCommand(sqlText, connection))
            {
                connection.Open();
                using (var reader = command.ExecuteReader())
                    while (reader.Read()) goods.Add(Convert.ToInt32(reader[0]));
            }
            return goods;
        }

        /// <summary>Partial saving on, two fake registers (the second prints only "Напитки") and a good of each group.</summary>
        private void StartWithTwoRegisters()
        {
            Start(sql, () =>
            {
                CurrentSettings_v2.SetSetting("IsPartialSaveOperation", true, false);
                // the second group as the goods catalogue's "Создать группу" saves it
                int drinks = DictionaryGroups.CreateGroup(ECodeDataType.Goods, "Напитки", 0);
                AddFakeRegister(1);
                AddFakeRegister(drinks);
                AddGoodOnCard("1", "Молоко 1л", "Молоко 1л", "4600000000015", 60m, 89.90m);
                var juice = new Good_v2 { GroupID = drinks, PriceGroupID = 2 };
                juice.GoodProperty = new GoodProperty(juice, juice.Properties);
                using (var card = new FGoodsEdit(juice, new BindingSource(), CurrentSettings_v2.dsGlobalData) { TypeChange = 1 })
                {
                    card.Show();
                    var fields = card.Controls.OfType<TableLayoutPanel>().Single().Controls.Cast<Control>().Where(c => !(c is Label)).ToList();
                    object[] typed = { "2", "Сок яблочный", "Сок яблочный", "4600000000022", 50m, 75.50m };
                    for (int i = 0; i < typed.Length; i++)
                    {
                        if (fields[i] is NumericUpDown number) number.Value = (decimal)typed[i];
                        else fields[i].Text = (string)typed[i];
                    }
                    ((Button)card.AcceptButton).PerformClick();
                }
            });
        }

        [Fact]
        public void SaleOnTwoRegisters_SecondFailing_SavesWhatTheFirstPrintedAndKeepsTheRest()
        {
            StartWithTwoRegisters();
            // the registers' windows are answered by the steps below, not by Till.Run
            registerAnswersAfter = TimeSpan.FromMinutes(5);
            var answered = new List<FFakeCodes>();
            List<int> cart = null;
            var steps = new List<Func<FShopStatic, bool>>
            {
                ScanGood,
                till => Scan("4600000000022")(till) && ((Control)Field(till, "lblTotal")).Text == "165.40",
                Click("btnPayCash"),
                Pay(200),
                RegisterAnswers(0, answered),
                RegisterAnswers(1, answered),
                Answer("сохранена частично", DialogResult.OK),
                till =>
                {
                    cart = ((BindingSource)Field(till, "bsCurrentOperation")).List.OfType<Operation>().Where(o => o.Good.ID != 0).Select(o => o.Good.ID).ToList();
                    return true;
                },
            };
            steps.AddRange(Close);
            string thrown = RunTill(steps.ToArray());

            Assert.True(thrown == "" && answered.Count == 2, thrown + sql.Messages);
            // the milk's receipt was printed: its sale is saved; the juice's was not: it stays in the receipt
            Assert.Equal(new[] { 1 }, Goods($"SELECT GoodID FROM Operations WHERE OperType = {(int)ECodeOperationType.Sale}"));
            Assert.Equal(new[] { 2 }, cart);
            Assert.Equal(8990, Scalar($"SELECT SUM(PaySum) FROM Payments WHERE PayType = {(int)ECodeTypePay.Cash}"));
        }

        [Fact]
        public void SaleOnTwoRegisters_SecondFailing_PartialSaveFailing_KeepsTheWholeReceipt()
        {
            StartWithTwoRegisters();
            registerAnswersAfter = TimeSpan.FromMinutes(5);
            var answered = new List<FFakeCodes>();
            List<int> cart = null;
            var steps = new List<Func<FShopStatic, bool>>
            {
                ScanGood,
                till => Scan("4600000000022")(till) && ((Control)Field(till, "lblTotal")).Text == "165.40",
                Click("btnPayCash"),
                Pay(200),
                RegisterAnswers(0, answered),
                // the partial save's lines lose their waybill note (NOT NULL in Operations): its write fails, not saved again
                till =>
                {
                    ((OperationData)Field(till, "opData")).DocInNote = null;
                    return RegisterAnswers(1, answered)(till);
                },
                Answer("Попробовать сохранить", DialogResult.No),
                till => Question("Попробовать сохранить") == null && Answer("с сохранением операции в базу данных", DialogResult.OK)(till),
                till =>
                {
                    cart = ((BindingSource)Field(till, "bsCurrentOperation")).List.OfType<Operation>().Where(o => o.Good.ID != 0).Select(o => o.Good.ID).ToList();
                    return Question("сохранена частично") == null;
                },
            };
            steps.AddRange(Close);
            string thrown = RunTill(steps.ToArray());

            Assert.True(thrown == "" && answered.Count == 2, thrown + sql.Messages);
            // nothing was saved: both goods stay in the receipt
            Assert.Equal(new[] { 1, 2 }, cart);
            Assert.Equal(0, Scalar("SELECT COUNT(*) FROM Operations"));
        }
    }
}
