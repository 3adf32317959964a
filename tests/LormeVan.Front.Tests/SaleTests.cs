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
using EReceiptType = LormeVan.BusinesLogic.EReceiptType;
using LormeVan.Modules.FrontOffice;
using LormeVan.TeltaRex.FrontOffice;
using LormeVan.Tests;
using LormeVan.UI;
using Xunit;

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
                return Convert.ToInt32(Convert.ToDecimal(command.ExecuteScalar() is DBNull ? 0 : command.ExecuteScalar()) * 100);
            }
        }

        /// <summary>Program.Main's start behind the licence check, the fake register from the device list and two goods.</summary>
        private void StartWithRegisterAndGoods()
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

            // Two goods as the goods catalogue's "Добавить" makes them and their card saves them
            AddGoodOnCard("1", "Молоко 1л", "Молоко 1л", "4600000000015", 60m, 89.90m);
            AddGoodOnCard("2", "Хлеб белый", "Хлеб белый", "4600000000022", 30m, 45.50m);
            TeltaRexData.LoadGoods();
        }

        /// <summary>The good as FDictionary.AddRecordDictoinary makes it for its card; the card's fields typed in order, then OK.</summary>
        private static void AddGoodOnCard(params object[] typed)
        {
            var good = new Good_v2 { GroupID = 1, PriceGroupID = 2 };
            good.GoodProperty = new GoodProperty(good, good.Properties);
            using (var card = new FGoodsEdit(good, new BindingSource(), CurrentSettings_v2.dsGlobalData) { TypeChange = 1 })
            {
                card.Show();
                var fields = card.Controls.OfType<TableLayoutPanel>().Single().Controls.Cast<Control>().Where(c => !(c is Label)).ToList();
                for (int i = 0; i < typed.Length; i++)
                {
                    if (fields[i] is NumericUpDown number) number.Value = (decimal)typed[i];
                    else fields[i].Text = (string)typed[i];
                }
                ((Button)card.AcceptButton).PerformClick();
                Assert.Equal(DialogResult.OK, card.DialogResult);
            }
        }

        /// <summary>
        /// Runs the till as RunShop does; each step runs on a timer tick once the one before it is done (a step returns true
        /// when done). The fake register's dialogs are answered "success" and counted. Gives what the till threw.
        /// </summary>
        private string RunTill(params Func<FShopStatic, bool>[] steps)
        {
            int next = 0;
            bool busy = false;
            string thrown = "";
            var started = DateTime.Now;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var fake = Application.OpenForms.OfType<FFakeCodes>().FirstOrDefault(f => f.Visible);
                if (fake != null)
                {
                    printed.Add(fake.Text);
                    fake.resultCode = 0;
                    fake.Close();
                }
                var till = Application.OpenForms.OfType<FShopStatic>().FirstOrDefault();
                if (till == null || next >= steps.Length) return;
                if (DateTime.Now - started > TimeSpan.FromSeconds(30))
                {
                    thrown += $"step {next} not done";
                    next = steps.Length;
                    foreach (var form in Application.OpenForms.OfType<Form>().Reverse().ToList())
                        form.Dispose();
                    return;
                }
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

        /// <summary>Answers the question that shows the text with the button of the given result.</summary>
        private static Func<FShopStatic, bool> Answer(string text, DialogResult result) => till =>
        {
            var question = Question(text);
            if (question == null) return false;
            question.DialogResult = result;
            return true;
        };

        /// <summary>"Закрыть" on the till's closing question.</summary>
        private static readonly Func<FShopStatic, bool>[] Close =
        {
            till => { till.BeginInvoke(new Action(till.Close)); return true; },
            Answer("закрыть фронт", DialogResult.Yes),
        };

        private static Func<FShopStatic, bool> Scan(string barcode) => till =>
        {
            var search = (Control)Field(till, "tbSearch");
            search.Text = barcode;
            Press(till, "tbSearch_KeyDown", search, new KeyEventArgs(Keys.Enter));
            return true;
        };

        /// <summary>"Наличными": the button is not selectable, so the click is raised as a mouse click raises it.</summary>
        private static readonly Func<FShopStatic, bool> CashButton = till =>
        {
            var button = (Control)Field(till, "btnPayCash");
            button.BeginInvoke(new Action(() => button.GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(button, new object[] { EventArgs.Empty })));
            return true;
        };

        /// <summary>The cash handed over, typed into the payment window, and its OK.</summary>
        private static Func<FShopStatic, bool> PayCash(decimal handed) => till =>
        {
            var pay = Application.OpenForms.OfType<FPay_v2>().FirstOrDefault(f => f.Visible);
            if (pay == null) return false;
            var opData = (OperationData)Field(till, "opData");
            opData.Payments.Single(p => p.PayType == (int)ECodeTypePay.Cash).PaySum = handed;
            pay.BeginInvoke(new Action(pay.AcceptButton.PerformClick));
            return true;
        };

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
                PayCash(100),
                Answer("Недостаточно средств", DialogResult.OK),
                till => Question("Недостаточно средств") == null && Application.OpenForms.OfType<FPay_v2>().Any(f => f.Visible),
                PayCash(500),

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
                till => { till.BeginInvoke(new Action(() => Press(till, "FShop_KeyDown", till, new KeyEventArgs(Keys.Control | Keys.X)))); return true; },
                till => printed.Count == 1,
                till => { till.BeginInvoke(new Action(() => Press(till, "FShop_KeyDown", till, new KeyEventArgs(Keys.Control | Keys.Z)))); return true; },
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
