using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using EReceiptType = LormeVan.BusinesLogic.EReceiptType;
using LormeVan.Modules.FrontOffice;
using LormeVan.TeltaRex;
using LormeVan.TeltaRex.FrontOffice;
using LormeVan.Tests;
using LormeVan.UI;
using Xunit;
using static LormeVan.Front.Tests.Till;

namespace LormeVan.Front.Tests
{
    /// <summary>
    /// The till's panels as Program.RunShop opens them on a new install: the "ДОП" panel and its buttons, the control panel's
    /// cash in, the numpad's "Поиск" key, the deferred receipts of an administrator and a receipt deferred and brought back.
    /// The steps run from a timer inside the till's own message loop, each through a control or the handler its key is wired to.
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

        private static int Count(string sqlText) => Convert.ToInt32(Value(sqlText));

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
        /// "Epson ESC/POS" from the device list: its card's "Настроить" sets TCP/IP at the address, then on the tab "Шаблон"
        /// for "Товарный чек" the header is typed and a new template named, and the card saved.
        /// </summary>
        private static void AddEpsonWithGoodReceiptTemplate(string address, string header)
        {
            int step = 0;
            using (var list = new FDictionaryDevices())
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    var editor = Open<FDevicesEdit_v3>();
                    var connection = Open<UI.Dictionaries.DevicesEdit.FConnectionDevice>();
                    var name = Open<FChangeText>();
                    if (step == 0 && editor != null)
                    {
                        ((ComboBox)Field(editor, "cbTypeDevice")).SelectedValue = (int)DeviceManager.EModelDevice.Epson_ESCPOS;
                        editor.BeginInvoke(new Action(() => Press(editor, "btnOpenProperty_Click", editor, EventArgs.Empty)));
                        step++;
                    }
                    else if (step == 1 && connection != null)
                    {
                        ((ComboBox)Field(connection, "cbConnectType")).SelectedIndex = 1;
                        ((Control)Field(connection, "tbIPPort")).Text = address;
                        ((Button)connection.AcceptButton).PerformClick();
                        step++;
                    }
                    else if (step == 2 && connection == null)
                    {
                        ((TabControl)Field(editor, "tcMain")).SelectedTab = (TabPage)Field(editor, "tpTemplate");
                        ((ComboBox)Field(editor, "cbReceiptTemplateType")).SelectedValue = (int)DeviceManager.EReceiptTemplateType.GoodReceipt;
                        ((Control)Field(editor, "tbHeader")).Text = header + Environment.NewLine;
                        editor.BeginInvoke(new Action(() => Press(editor, "btnNewTemplate_Click", editor, EventArgs.Empty)));
                        step++;
                    }
                    else if (step == 3 && name != null)
                    {
                        ((Control)Field(name, "tbText")).Text = "Товарный чек магазина";
                        ((Button)name.AcceptButton).PerformClick();
                        step++;
                    }
                    else if (step == 4 && name == null)
                    {
                        Press(editor, "btnSave_Click", editor, EventArgs.Empty);
                        step++;
                    }
                };
                timer.Start();
                list.Show();
                Press(list, "bshgAdd_Click", list, EventArgs.Empty);
                list.Close();
            }
        }

        private string RunTillAndClose(params Func<FShopStatic, bool>[] steps) => Run(steps.Concat(Close).ToArray(), printed);

        /// <summary>The good of barcode 4600000000015 sold for cash, then "Товарный чек" on the ДОП panel, until printed.</summary>
        private static Func<FShopStatic, bool>[] CashSaleThenGoodReceipt(Func<FShopStatic, bool> printed)
        {
            FPanelAdv panel = null;
            return new[]
            {
                Scan("4600000000015"),
                Click(till => (Control)Field(till, "btnPayCash")),
                Pay(null),
                till => Scalar("SELECT COUNT(*) FROM Operations") == 100,
                Click(till => (Control)Field(till, "btnOpenAdvPanel")),
                till => (panel = Open<FPanelAdv>()) != null,
                Click(till => (Control)Field(panel, "btnGoodReceipt")),
                printed
            };
        }

        [Fact]
        public void AdvPanel_OpensOnTheTillsOwnStart()
        {
            Start(sql);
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
        public void AdvPanel_NoteAndControlPanelButtonsOpenTheirWindows()
        {
            Start(sql);
            FPanelAdv panel = null;
            FNote note = null;
            FDeviceManager controlPanel = null;
            string thrown = RunTillAndClose(
                Click(till => (Control)Field(till, "btnOpenAdvPanel")),
                till => (panel = Open<FPanelAdv>()) != null,
                Click(till => (Control)Field(panel, "btnNote")),
                till => (note = Open<FNote>()) != null,
                till => { note.Close(); return true; },
                Click(till => (Control)Field(till, "btnOpenAdvPanel")),
                till => (panel = Open<FPanelAdv>()) != null,
                Click(till => (Control)Field(panel, "btnDeviceManager")),
                till => (controlPanel = Open<FDeviceManager>()) != null,
                till => { ((Button)Field(controlPanel, "btnCancel")).PerformClick(); return true; },
                till => Open<FDeviceManager>() == null);

            Assert.True(thrown == "", thrown + sql.Messages);
            Assert.Equal("Примечание", note.Text);
            Assert.Equal("Панель управления", controlPanel.Text);
        }

        [Fact]
        public void CashIn_PanelClosesWhenTheRegisterHasAnswered()
        {
            Start(sql, AddFakeRegister);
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
            Start(sql);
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
            Start(sql, () => AddUserOnCard("Кассир Петрова", "4821", ERoleName.Администратор), "Кассир Петрова", "4821");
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

        [Fact]
        public void DeferredReceipt_ComesBackWithItsLinesAfterAnotherSale()
        {
            Start(sql, () =>
            {
                AddFakeRegister();
                AddGoodOnCard("1", "Молоко 1л", "Молоко 1л", "4600000000015", 60m, 89.90m);
                AddGoodOnCard("2", "Хлеб белый", "Хлеб белый", "4600000000022", 30m, 45.50m);
            });
            // a new install has no deferred receipts
            foreach (var file in Directory.GetFiles(Paths.GetPathDeferReceipt)) File.Delete(file);
            FSelectButton receipts = null;
            var lines = new List<string>();
            int listed = 0;
            string thrown = RunTillAndClose(
                // milk twice and bread, deferred by "new receipt"
                Scan("4600000000015"),
                Key(Keys.Alt | Keys.Add),
                Scan("4600000000022"),
                till => ((Control)Field(till, "lblTotal")).Text == "225.30",
                Key(Keys.F2),
                till => (receipts = Open<FSelectButton>()) != null,
                Click(till => (Control)Field(receipts, "btnMultiAction")),
                till => Open<FSelectButton>() == null,
                // bread sold in cash
                Scan("4600000000022"),
                Click(till => (Control)Field(till, "btnPayCash")),
                Pay(null),
                till => Scalar("SELECT COUNT(*) FROM Operations") == 100,
                // the deferred receipt brought back, then the list once more
                Key(Keys.F2),
                till => (receipts = Open<FSelectButton>()) != null,
                Click(till => ((Control)Field(receipts, "flpMain")).Controls[0]),
                till => Open<FSelectButton>() == null,
                till => { lines.AddRange(((BindingSource)Field(till, "bsCurrentOperation")).Cast<Operation>().Select(o => $"{o.DisplayName} {o.Quantity:0}")); return true; },
                Key(Keys.F2),
                till => (receipts = Open<FSelectButton>()) != null,
                till => { listed = ((Control)Field(receipts, "flpMain")).Controls.Count; receipts.Close(); return true; },
                till => Open<FSelectButton>() == null);

            Assert.True(thrown == "", thrown + sql.Messages);
            Assert.Equal(new[] { "Молоко 1л 2", "Хлеб белый 1" }, lines);
            Assert.Equal(1, listed);
        }

        /// <summary>A receipt cleared with "Очистить" (Ctrl+Delete) is not in F2's list, nor after a restart: its file is in the Backup folder.</summary>
        [Fact]
        public void ClearedReceipt_LeavesTheDeferredReceipts()
        {
            Start(sql, () =>
            {
                AddGoodOnCard("1", "Молоко 1л", "Молоко 1л", "4600000000015", 60m, 89.90m);
                AddGoodOnCard("2", "Хлеб белый", "Хлеб белый", "4600000000022", 30m, 45.50m);
            });
            foreach (var file in Directory.GetFiles(Paths.GetPathDeferReceipt)) File.Delete(file);
            int backups = Directory.GetFiles(TeltaRex.Settings.CurrentSettings.GetPathBackupDeferReceipt).Length;
            FSelectButton receipts = null;
            int listed = -1;
            string thrown = RunTillAndClose(
                Scan("4600000000015"),
                Scan("4600000000022"),
                till => ((Control)Field(till, "lblTotal")).Text == "135.40",
                Key(Keys.Control | Keys.Delete),
                Answer("очистку списка", DialogResult.Yes),
                till => ((BindingSource)Field(till, "bsCurrentOperation")).Count == 0,
                Key(Keys.F2),
                till => (receipts = Open<FSelectButton>()) != null,
                till => { listed = ((Control)Field(receipts, "flpMain")).Controls.Count; receipts.Close(); return true; },
                till => Open<FSelectButton>() == null);

            Assert.True(thrown == "", thrown + sql.Messages);
            Assert.Equal(0, listed);
            DeferReceipt.LoadDeferReceipts();
            Assert.Empty(DeferReceipt.All);
            Assert.Equal(backups + 1, Directory.GetFiles(TeltaRex.Settings.CurrentSettings.GetPathBackupDeferReceipt).Length);
        }

        /// <summary>
        /// "Товарный чек" on the ДОП panel, pressed by an administrator after a cash sale, is not refused: it goes to the register,
        /// which prints it with the built-in template on a new install.
        /// </summary>
        [Fact]
        public void Administrator_SendsAGoodReceiptToTheRegisterFromTheAdvPanel()
        {
            Start(sql, () =>
            {
                AddFakeRegister();
                AddGoodOnCard("1", "Молоко 1л", "Молоко 1л", "4600000000015", 60m, 89.90m);
                AddUserOnCard("Кассир Петрова", "4821", ERoleName.Администратор);
            }, "Кассир Петрова", "4821");
            string thrown = RunTillAndClose(CashSaleThenGoodReceipt(till => printed.Count == 2));

            Assert.True(thrown == "", thrown + sql.Messages);
            Assert.DoesNotContain("не достаточно прав", sql.Messages);
            Assert.Equal("Не фискальный чек (продажа)", printed[1]);
        }

        /// <summary>A goods-receipt template made on the register's card is the one "Товарный чек" prints after a restart.</summary>
        [Fact]
        public void GoodReceiptTemplate_FromTheDeviceCard_IsPrintedAfterARestart()
        {
            var printer = new TcpListener(IPAddress.Loopback, 0);
            printer.Start();
            var received = new StringBuilder();
            Task.Run(() =>
            {
                while (true)
                    using (var client = printer.AcceptTcpClient())
                    using (var reader = new StreamReader(client.GetStream(), Encoding.GetEncoding(866)))
                    {
                        string text = reader.ReadToEnd();
                        lock (received) received.Append(text);
                    }
            });
            Start(sql, () => AddEpsonWithGoodReceiptTemplate("127.0.0.1:" + ((IPEndPoint)printer.LocalEndpoint).Port, "ЧЕК МАГАЗИНА"));
            // the program started again: no template read yet
            DeviceManager.PrinterService.AllTemplates.Clear();
            Start(sql, () => AddGoodOnCard("1", "Молоко 1л", "Молоко 1л", "4600000000015", 60m, 89.90m), newDeviceList: false);
            string thrown = RunTillAndClose(CashSaleThenGoodReceipt(till => { lock (received) return received.ToString().Contains("ЧЕК МАГАЗИНА"); }));
            printer.Stop();

            Assert.True(thrown == "", thrown + sql.Messages);
        }
    }
}
