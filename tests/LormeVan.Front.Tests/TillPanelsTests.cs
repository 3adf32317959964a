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
using LormeVan.TeltaRex;
using LormeVan.TeltaRex.FrontOffice;
using LormeVan.Tests;
using LormeVan.UI;
using Xunit;

namespace LormeVan.Front.Tests
{
    /// <summary>
    /// The till's panels as Program.RunShop opens them on a new install: the "ДОП" panel, the control panel's cash in, the
    /// numpad's "Поиск" key and the deferred receipts of an administrator. The steps run from a timer inside the till's own
    /// message loop, each through a control or the handler its key is wired to.
    /// </summary>
    [Collection("SqlServer")]
    public class TillPanelsTests
    {
        private readonly SqlServerFixture sql;
        private readonly List<string> printed = new List<string>();

        public TillPanelsTests(SqlServerFixture sql)
        {
            this.sql = sql;
        }

        private static object Field(object owner, string name) =>
            owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);

        private static void Press(object owner, string handler, params object[] args) =>
            owner.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args);

        private static T Open<T>() where T : Form => Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);

        private int Count(string sqlText)
        {
            using (var connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
            using (var command = new SqlCommand(sqlText, connection))
            {
                connection.Open();
                return Convert.ToInt32(command.ExecuteScalar());
            }
        }

        /// <summary>
        /// Program.Main's start behind the licence check on a new database: the login, the loads; setup runs after them as the
        /// super user; with a user given, the program is started again by that user (chosen in the login, password typed).
        /// </summary>
        private void StartProgram(Action setup = null, string user = null, string password = "")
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
            // The seeded super user's stored password reads as empty (see the main tests).
            Login(null, "");
            TeltaRexData.LoadConfiguration();
            setup?.Invoke();
            if (user != null)
            {
                TeltaRexData.Users.Clear();
                Login(user, password);
                TeltaRexData.LoadConfiguration();
            }
            TeltaRexData.LoadGoods();
        }

        private static void Login(string user, string password)
        {
            using (var login = new FAuthorization(false))
            {
                login.Show();
                var users = login.Controls.OfType<ComboBox>().Single();
                if (user != null) users.SelectedItem = users.Items.Cast<User_v3>().Single(u => u.DisplayName == user);
                login.Controls.OfType<TextBox>().Single().Text = password;
                login.AcceptButton.PerformClick();
                Assert.Equal(DialogResult.OK, login.DialogResult);
            }
        }

        /// <summary>"Фиктивная касса" from the device list, as the device menu adds it.</summary>
        private static void AddFakeRegister()
        {
            using (var list = new FDictionaryDevices())
            {
                var timer = new Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    var editor = Open<FDevicesEdit_v3>();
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
        }

        /// <summary>
        /// The user as the users catalogue's "Создать" makes it for its card (FDictionary.AddRecordDictoinary); name, password
        /// and role chosen on the card, then "Сохранить".
        /// </summary>
        private static void AddUserOnCard(string name, string password, ERoleName role)
        {
            User_v2.GetUsers(CurrentSettings_v2.dsGlobalData);
            var users = CurrentSettings_v2.dsGlobalData.Tables["Users"];
            var user = new User_v2 { GroupID = 1, CacheData = users.Copy(), bsDictionary = new BindingSource { DataSource = users } };
            using (var card = new FUsersEdit(user) { TypeChange = 1 })
            {
                card.Show();
                ((Control)Field(card, "tbDisplayName")).Text = name;
                ((Control)Field(card, "tbPrintName")).Text = name;
                ((Control)Field(card, "mtbPassword")).Text = password;
                ((ComboBox)Field(card, "cbRoles")).SelectedValue = (int)role;
                ((Button)Field(card, "btnSave")).PerformClick();
                Assert.Equal(DialogResult.OK, card.DialogResult);
            }
        }

        /// <summary>
        /// Runs the till as RunShop does; each step runs on a timer tick once the one before it is done (a step returns true
        /// when done). The fake register's dialogs are answered "success". Gives what the till threw out of its windows'
        /// events (without the handler, as under Program.Main, such an exception asks to close the till).
        /// </summary>
        private string RunTill(params Func<FShopStatic, bool>[] steps)
        {
            int next = 0;
            bool busy = false, timedOut = false;
            string thrown = "";
            var started = DateTime.Now;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var fake = Open<FFakeCodes>();
                if (fake != null)
                {
                    printed.Add(fake.Text);
                    fake.resultCode = 0;
                    fake.Close();
                }
                var till = Application.OpenForms.OfType<FShopStatic>().FirstOrDefault();
                if (timedOut)
                {
                    // the modal windows end their loops first, then the rest are disposed and the till's loop ends
                    var modal = Application.OpenForms.OfType<Form>().Where(f => f.Modal).ToList();
                    modal.ForEach(f => f.DialogResult = DialogResult.Cancel);
                    if (modal.Count > 0) return;
                    foreach (var form in Application.OpenForms.OfType<Form>().Reverse().ToList())
                        form.Dispose();
                    Application.ExitThread();
                    return;
                }
                if (till == null || next >= steps.Length) return;
                if (DateTime.Now - started > TimeSpan.FromSeconds(30))
                {
                    thrown += $"step {next} not done";
                    timedOut = true;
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

        /// <summary>A click on a button that takes no focus (ButtonNotFocus: PerformClick skips it), raised as a mouse click raises it.</summary>
        private static void MouseClick(Control button) =>
            button.BeginInvoke(new Action(() => button.GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(button, new object[] { EventArgs.Empty })));

        private static Func<FShopStatic, bool> Click(Func<FShopStatic, Control> button) => till =>
        {
            MouseClick(button(till));
            return true;
        };

        /// <summary>A hot key pressed on the till.</summary>
        private static Func<FShopStatic, bool> Key(Keys keys) => till =>
        {
            till.BeginInvoke(new Action(() => Press(till, "FShop_KeyDown", till, new KeyEventArgs(keys))));
            return true;
        };

        /// <summary>"Закрыть" on the till's closing question.</summary>
        private static readonly Func<FShopStatic, bool>[] Close =
        {
            till => { till.BeginInvoke(new Action(till.Close)); return true; },
            till =>
            {
                var question = Application.OpenForms.OfType<Form>().FirstOrDefault(f => f.Visible && f.Controls["lblText"] is Label l && l.Text.Contains("закрыть фронт"));
                if (question == null) return false;
                question.DialogResult = DialogResult.Yes;
                return true;
            },
        };

        private string RunTillAndClose(params Func<FShopStatic, bool>[] steps) => RunTill(steps.Concat(Close).ToArray());

        [Fact]
        public void AdvPanel_OpensOnTheTillsOwnStart()
        {
            StartProgram();
            FPanelAdv panel = null;
            bool stopList = false, create = false;
            FDictionary partners = null;
            string thrown = RunTillAndClose(
                Click(till => (Control)Field(till, "btnOpenAdvPanel")),
                till => (panel = Open<FPanelAdv>()) != null,
                // the stop list is among the rights the super user's role has (GoodsStopList)
                till => { stopList = ((Control)Field(panel, "btnGoodsStopList")).Visible; ((Button)Field(panel, "btnCancel")).PerformClick(); return true; },
                till => Open<FPanelAdv>() == null,
                // the customer picker: the super user may make a partner (ChangePartner)
                Key(Keys.Control | Keys.P),
                till => (partners = Open<FDictionary>()) != null,
                till => { create = ((ToolStripItem)Field(partners, "tsbAdd")).Enabled; partners.Close(); return true; },
                till => Open<FDictionary>() == null);

            Assert.True(thrown == "", thrown + sql.Messages);
            Assert.True(stopList);
            Assert.True(create);
        }

        [Fact]
        public void CashIn_PanelClosesWhenTheRegisterHasAnswered()
        {
            StartProgram(AddFakeRegister);
            FDeviceManager manager = null;
            bool waiting = false;
            string thrown = RunTillAndClose(
                Key(Keys.Control | Keys.L),
                till => (manager = Open<FDeviceManager>()) != null,
                till =>
                {
                    ((Control)Field(manager, "tbSum")).Text = "500.00";
                    MouseClick((Control)Field(manager, "btnMoneyIn"));
                    return true;
                },
                // the waiting panel over the till while the register works
                till => { waiting |= Application.OpenForms.OfType<FPanelBox>().Any(f => f.Visible); return printed.Count == 1; },
                // and its closing once the register has answered, the control panel usable again
                till => !Application.OpenForms.OfType<FPanelBox>().Any(f => f.Visible) && manager.Enabled,
                till => { ((Button)Field(manager, "btnCancel")).PerformClick(); return true; },
                till => Open<FDeviceManager>() == null);

            Assert.True(thrown == "", thrown + sql.Messages);
            Assert.True(waiting);
            Assert.Equal(1, Count($"SELECT COUNT(*) FROM Receipts WHERE ReceiptType = {(int)EReceiptType.MoneyIn}"));
        }

        [Fact]
        public void NumPad_SearchKeyIsOnScreenAndOpensTheGoodsSearch()
        {
            StartProgram();
            bool onScreen = false, searchBox = false;
            FDictionary goods = null;
            string thrown = RunTillAndClose(
                till =>
                {
                    // the key's rectangle lies inside every control that holds it and inside the till's window
                    var key = ((Control)Field(till, "mdNumPad")).Controls.Find("btnSearchSpecial", true).Single();
                    var rectangle = key.RectangleToScreen(key.ClientRectangle);
                    onScreen = key.Visible;
                    for (var holder = key.Parent; holder != null; holder = holder.Parent)
                        onScreen &= holder.RectangleToScreen(holder.ClientRectangle).Contains(rectangle);
                    return true;
                },
                Click(till => ((Control)Field(till, "mdNumPad")).Controls.Find("btnSearchSpecial", true).Single()),
                till => (goods = Open<FDictionary>()) != null,
                till => { searchBox = ((Control)Field(goods, "tbSearch")).Visible; goods.Close(); return true; },
                till => Open<FDictionary>() == null);

            Assert.True(thrown == "", thrown + sql.Messages);
            Assert.True(onScreen);
            Assert.True(searchBox);
        }

        [Fact]
        public void Administrator_OpensDeferredReceipts()
        {
            // an administrator made on the user card by the super user, then the program started by her
            StartProgram(() => AddUserOnCard("Кассир Петрова", "4821", ERoleName.Администратор), "Кассир Петрова", "4821");
            Assert.Equal(ERoleName.Администратор, CurrentSettings_v2.ActiveUser.Role);
            FSelectButton receipts = null;
            string thrown = RunTillAndClose(
                Key(Keys.F2),
                till => (receipts = Open<FSelectButton>()) != null,
                till => { receipts.Close(); return true; },
                till => Open<FSelectButton>() == null);

            Assert.True(thrown == "", thrown + sql.Messages);
            Assert.DoesNotContain("не достаточно прав", sql.Messages);
        }
    }
}
