using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.TeltaRex.FormsInformation;
using LormeVan.TeltaRex.Modules.TelraTix;
using LormeVan.Tests;
using LormeVan.UI;
using LormeVan.UI.Dictionaries.FormsEdit;
using Xunit;

namespace LormeVan.Main.Tests
{
    /// <summary>
    /// The module windows that FMain_v2's menus open (the second-hand intake "Мега Хенд", the windows of FModuleForms), on a fresh database.
    /// </summary>
    [Collection("SqlServer")]
    public class ModuleWindowsTests
    {
        private readonly SqlServerFixture sql;

        public ModuleWindowsTests(SqlServerFixture sql)
        {
            this.sql = sql;
        }

        /// <summary>Runs the action on the first shown open form of type T (one step of a dialog).</summary>
        internal static Timer When<T>(Action<T> action) where T : Form
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                timer.Stop();
                action(form);
            };
            timer.Start();
            return timer;
        }

        internal static void Press(object form, string handler, object sender = null) =>
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new[] { sender ?? form, EventArgs.Empty });

        [Fact]
        public void TelraTix_OpensFromTheMenu()
        {
            MainWindowTests.StartProgram(sql);
            string title = null;
            using (var main = new FMain_v2())
            using (When<FSelectObject>(f => f.Close()))
            using (When<FTelraTix>(f => { title = f.Text; f.Close(); }))
            {
                string thrown = MainWindowTests.ThrownWhile(() => Press(main, "tsmiTelraTix_Click"));
                Assert.True(thrown == "", thrown);
            }
            Assert.NotNull(title);
        }

        internal static object Field(object form, string name) =>
            form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);

        internal static ToolStripItem Button(Form form, string text) =>
            MainWindowTests.Find<ToolStrip>(form).Items.Cast<ToolStripItem>().First(i => i.Text == text);

        /// <summary>
        /// A beer tap added in its editor from the tap list (FMain_v2's menu) is saved and listed; without a good the editor
        /// refuses to save.
        /// </summary>
        [Fact]
        public void BeerTapControl_AddsAndListsATap()
        {
            MainWindowTests.StartProgram(sql);
            int seen = sql.Messages.Length;
            bool refused = false;
            int listed = 0;
            using (var main = new FMain_v2())
            using (When<FBeerTapControl>(list =>
            {
                using (When<FBeerTapEdit>(edit =>
                {
                    var tap = (BeerTap)Field(edit, "beerTap");
                    Press(edit, "tsbSaveApply_Click");
                    refused = edit.Visible && sql.Messages.Substring(seen).Contains("Не выбран товар");
                    tap.GoodID = 1;
                    tap.ObjectID = 1;
                    Press(edit, "tsbSaveApply_Click");
                }))
                    Button(list, "Добавить").PerformClick();
                listed = ((DataGridView)Field(list, "dgvTaps")).Rows.Count;
                list.Close();
            }))
            {
                string thrown = MainWindowTests.ThrownWhile(() => Press(main, "tsmiBeerTapControl_Click"));
                Assert.True(thrown == "", thrown);
            }
            Assert.True(refused);
            Assert.Equal(1, listed);
            Assert.True(BeerTap.GetAll());
            Assert.Contains(TeltaRexData.BeerTaps, t => t.GoodID == 1);
        }

        /// <summary>
        /// A picture added in the advertising window goes to the media folder the customer display shows, and is listed;
        /// a file that is neither picture nor video is refused.
        /// </summary>
        [Fact]
        public void Advertising_AddsAPictureToTheCustomerDisplaysMedia()
        {
            MainWindowTests.StartProgram(sql);
            int seen = sql.Messages.Length;
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(dir);
            string picture = System.IO.Path.Combine(dir, "ad1.png"), text = System.IO.Path.Combine(dir, "ad2.txt");
            using (var bitmap = new System.Drawing.Bitmap(4, 4))
                bitmap.Save(picture);
            System.IO.File.WriteAllText(text, "x");
            object listed = null;
            using (var main = new FMain_v2())
            using (When<LormeVan.Modules.FrontOffice.FAdvertising>(f =>
            {
                f.GetType().GetMethod("AddFiles", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { new[] { picture, text } });
                listed = ((ListBox)Field(f, "lbMedia")).DataSource;
                f.Close();
            }))
            {
                string thrown = MainWindowTests.ThrownWhile(() => Press(main, "tsmiAdvertisingManager_Click"));
                Assert.True(thrown == "", thrown);
            }
            Assert.Equal(new[] { "ad1.png" }, (System.Collections.Generic.List<string>)listed);
            Assert.True(System.IO.File.Exists(Paths.GetPathMedia + "ad1.png"));
            Assert.Contains("ad2.txt", sql.Messages.Substring(seen));
        }

        /// <summary>
        /// A notification added on the notifications page is stored and listed; one without text is refused.
        /// </summary>
        [Fact]
        public void AdminNotifications_AddsANotification()
        {
            MainWindowTests.StartProgram(sql);
            int seen = sql.Messages.Length;
            using (var main = new FMain_v2())
            {
                main.Show();
                string thrown = MainWindowTests.ThrownWhile(() =>
                    Press(main, "tsmiNotifications_Click", new Krypton.Ribbon.KryptonRibbonGroupButton { TextLine1 = "Уведомления" }));
                Assert.True(thrown == "", thrown);
                var page = MainWindowTests.Find<FAdminNotifications>(main);
                var add = page.Controls.OfType<FlowLayoutPanel>().First().Controls.OfType<Button>().First(b => b.Text == "Добавить");
                add.PerformClick();
                Assert.Contains("Введите текст уведомления", sql.Messages.Substring(seen));
                ((TextBox)Field(page, "tbMessage")).Text = "Инвентаризация в пятницу";
                add.PerformClick();
                Assert.Equal(1, ((DataGridView)Field(page, "dgvNotifications")).Rows.Count);
                main.Close();
            }
            Assert.Contains(Notification.GetAllActive(), n => n.Message == "Инвентаризация в пятницу");
        }

        /// <summary>
        /// A menu, its group and a good of that group made in the front menu window are what the till builds its buttons from
        /// (MenuTemplate.GetPositions); a group without a name is refused.
        /// </summary>
        [Fact]
        public void MenuFront_MakesTheTillsMenu()
        {
            MainWindowTests.StartProgram(sql);
            int seen = sql.Messages.Length;
            var good = new Good_v2 { Code = "1", DisplayName = "Кофе", PrintName = "Кофе", VatGroupID = 1, Status = 1 };
            good.GoodProperty = new GoodProperty(good, good.Properties);
            Assert.NotNull(good.AddGood(true));
            int menuID = 0;
            using (var main = new FMain_v2())
            using (When<FMenuFront>(f =>
            {
                var name = (TextBox)Field(f, "tbName");
                name.Text = "Кафе";
                Invoke(f, "AddMenu");
                Invoke(f, "AddGroup");
                name.Text = "Напитки";
                Invoke(f, "AddGroup");
                Invoke(f, "AddPositions", new[] { good.ID });
                menuID = ((MenuTemplate)((ListBox)Field(f, "lbMenus")).SelectedItem).ID;
                f.Close();
            }))
            {
                string thrown = MainWindowTests.ThrownWhile(() => Press(main, "tsmiMenuFront_Click"));
                Assert.True(thrown == "", thrown);
            }
            Assert.Contains("Введите наименование", sql.Messages.Substring(seen));
            var position = Assert.Single(MenuTemplate.GetPositions(menuID));
            Assert.Equal(good.ID, position.ID);
            Assert.Equal("Напитки", DictionaryGroups.GetGroups(ECodeDataType.Goods, menuID).Rows.Cast<System.Data.DataRow>()
                .Single(r => (int)r["ID"] == position.MenuGroupID)["Name"]);
        }

        private static void Invoke(object form, string method, params object[] args) =>
            form.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
    }
}
