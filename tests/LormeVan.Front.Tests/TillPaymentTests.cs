using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DorroTra.FP.FakeDevice;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using LormeVan.DeviceManager.Models.Devices_v3;
using LormeVan.Modules.FrontOffice;
using LormeVan.TeltaRex.FrontOffice;
using LormeVan.Tests;
using LormeVan.UI;
using Xunit;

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

        private static object Field(object owner, string name) =>
            owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);

        private static void Press(object owner, string handler, params object[] args) =>
            owner.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args);

        private static Form Question(string text) => Application.OpenForms.OfType<Form>()
            .FirstOrDefault(f => f.Visible && f.Controls["lblText"] is Label l && l.Text.Contains(text));

        private int Scalar(string sqlText)
        {
            using (var connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
            using (var command = new SqlCommand(sqlText, connection))
            {
                connection.Open();
                object value = command.ExecuteScalar();
                return Convert.ToInt32(Convert.ToDecimal(value is DBNull ? 0 : value) * 100);
            }
        }

        /// <summary>Program.Main's start behind the licence check, the fake register from the device list and a good.</summary>
        private void StartWithRegisterAndGood()
        {
            Program.PreparingArguments(new[] { "-RDP" });
            AppSettings.IsConfigExists();
            CurrentSettings_v2.SetSetting("StartModule", 1);
            CurrentSettings_v2.ConnectionString = sql.NewDatabase();
            CurrentSettings_v2.ActiveUser = null;
            TeltaRexData.Users.Clear();
            Program.kmGlobal = new Krypton.Toolkit.KryptonManager();
            Program.PreparingTeltaRexTheme();
            CurrentSettings_v2.dsGlobalData = new dsGlobalData();
            Configuration_v2.GetAll();
            Setting.PreparingGlobalOptions();
            Directory.CreateDirectory(Paths.PathDataApp);
            File.Delete(DevicesRegistry.GetDevicesXmlPath());
            File.Delete(DevicesRegistry.GetDevicesJsonPath());
            DevicesRegistry.Load();
            using (var login = new FAuthorization(false))
            {
                login.Show();
                login.AcceptButton.PerformClick();
                Assert.Equal(DialogResult.OK, login.DialogResult);
            }
            TeltaRexData.LoadConfiguration();

            // "Фиктивная касса" from the device list, as the device menu adds it
            using (var list = new FDictionaryDevices())
            {
                var timer = new Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    var editor = Application.OpenForms.OfType<FDevicesEdit_v3>().FirstOrDefault(f => f.Visible);
                    if (editor == null) return;
                    timer.Stop();
                    ((ComboBox)Field(editor, "cbTypeDevice")).SelectedValue = (int)EModelDevice.Custom;
                    Press(editor, "btnSave_Click", editor, EventArgs.Empty);
                };
                timer.Start();
                list.Show();
                Press(list, "bshgAdd_Click", list, EventArgs.Empty);
                list.Close();
                timer.Dispose();
            }
            Devices_v2.Load();
            DevicesRegistry.Load();

            // The good as FDictionary.AddRecordDictoinary makes it for its card; the card's fields typed in order, then OK
            var good = new Good_v2 { GroupID = 1, PriceGroupID = 2 };
            good.GoodProperty = new GoodProperty(good, good.Properties);
            using (var card = new FGoodsEdit(good, new BindingSource(), CurrentSettings_v2.dsGlobalData) { TypeChange = 1 })
            {
                card.Show();
                var fields = card.Controls.OfType<TableLayoutPanel>().Single().Controls.Cast<Control>().Where(c => !(c is Label)).ToList();
                object[] typed = { "1", "Молоко 1л", "Молоко 1л", "4600000000015", 60m, 89.90m };
                for (int i = 0; i < typed.Length; i++)
                {
                    if (fields[i] is NumericUpDown number) number.Value = (decimal)typed[i];
                    else fields[i].Text = (string)typed[i];
                }
                ((Button)card.AcceptButton).PerformClick();
                Assert.Equal(DialogResult.OK, card.DialogResult);
            }
            TeltaRexData.LoadGoods();
        }

        /// <summary>
        /// Runs the till as RunShop does; each step runs on a timer tick once the one before it is done. The fake register's
        /// window is answered "success" once it has been open registerAnswersAfter. Gives what the till threw.
        /// </summary>
        private string RunTill(params Func<FShopStatic, bool>[] steps)
        {
            int next = 0;
            bool busy = false;
            string thrown = "";
            var started = DateTime.Now;
            DateTime? registerAsked = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var fake = Application.OpenForms.OfType<FFakeCodes>().FirstOrDefault(f => f.Visible);
                registerAsked = fake == null ? (DateTime?)null : registerAsked ?? DateTime.Now;
                if (fake != null && DateTime.Now - registerAsked >= registerAnswersAfter)
                {
                    printed.Add(fake.Text);
                    fake.resultCode = 0;
                    fake.Close();
                }
                // A step not done in time: the windows over the till are cancelled, then the till and the rest are ended
                if (DateTime.Now - started > TimeSpan.FromSeconds(30))
                {
                    if (next < steps.Length) thrown += $"step {next} not done";
                    next = steps.Length;
                    var modal = Application.OpenForms.OfType<Form>().Where(f => f.Modal).ToList();
                    foreach (var form in modal.Any() ? modal : Application.OpenForms.OfType<Form>().Reverse().ToList())
                    {
                        if (form.Modal) form.DialogResult = DialogResult.Cancel;
                        else form.Dispose();
                    }
                    return;
                }
                var till = Application.OpenForms.OfType<FShopStatic>().FirstOrDefault();
                if (till == null || next >= steps.Length) return;
                if (busy) return;
                busy = true;
                try
                {
                    if (steps[next](till)) next++;
                }
                finally
                {
                    busy = false;
                }
            };
            System.Threading.ThreadExceptionEventHandler handler = (s, e) => thrown += e.Exception;
            Application.ThreadException += handler;
            try
            {
                timer.Start();
                typeof(Program).GetMethod("RunShop", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { false, false });
            }
            catch (TargetInvocationException e)
            {
                thrown += e.InnerException;
            }
            finally
            {
                Application.ThreadException -= handler;
                timer.Dispose();
            }
            return thrown;
        }

        private static Func<FShopStatic, bool> Answer(string text, DialogResult result) => till =>
        {
            var question = Question(text);
            if (question == null) return false;
            question.DialogResult = result;
            return true;
        };

        private static readonly Func<FShopStatic, bool>[] Close =
        {
            till => { till.BeginInvoke(new Action(till.Close)); return true; },
            Answer("закрыть фронт", DialogResult.Yes),
        };

        private static readonly Func<FShopStatic, bool> ScanGood = till =>
        {
            var search = (Control)Field(till, "tbSearch");
            search.Text = "4600000000015";
            Press(till, "tbSearch_KeyDown", search, new KeyEventArgs(Keys.Enter));
            return ((Control)Field(till, "lblTotal")).Text == "89.90";
        };

        /// <summary>A button of the till that is not selectable: the click is raised as a mouse click raises it.</summary>
        private static Func<FShopStatic, bool> Click(string button) => till =>
        {
            var control = (Control)Field(till, button);
            control.BeginInvoke(new Action(() => control.GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty })));
            return true;
        };

        /// <summary>The payment window: the sum typed into the cash row (none: as filled), and its OK.</summary>
        private static Func<FShopStatic, bool> Pay(decimal? cash, List<string> rowNames = null) => till =>
        {
            var pay = Application.OpenForms.OfType<FPay_v2>().FirstOrDefault(f => f.Visible);
            if (pay == null) return false;
            var grid = pay.Controls.OfType<DataGridView>().Single();
            rowNames?.AddRange(grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[0].FormattedValue)));
            if (cash != null)
                ((OperationData)Field(till, "opData")).Payments.Single(p => p.PayType == (int)ECodeTypePay.Cash).PaySum = cash.Value;
            pay.BeginInvoke(new Action(pay.AcceptButton.PerformClick));
            return true;
        };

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
