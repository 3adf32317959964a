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
            // a good of the catalogue (its card saves it with its properties), whose button the window makes
            var good = new Good_v2 { Code = "1", DisplayName = "Пальто", PrintName = "Пальто", VatGroupID = 1, Status = 1, GroupID = 1 };
            good.GoodProperty = new GoodProperty(good, good.Properties);
            Assert.NotNull(good.AddGood(true));
            int seen = sql.Messages.Length;
            string button = null;
            using (var main = new FMain_v2())
            using (When<FSelectObject>(f => f.Close()))
            using (When<FTelraTix>(f => { button = ((Control)Field(f, "flpGoods")).Controls.OfType<Button>().Single().Text; f.Close(); }))
            {
                string thrown = MainWindowTests.ThrownWhile(() => Press(main, "tsmiTelraTix_Click"));
                Assert.True(thrown == "", thrown);
            }
            Assert.Equal("Пальто", button);
            // The discount cycle of a new database may start (its date setting is "-1"), nothing fails on the way
            Assert.DoesNotContain(sql.Messages.Substring(seen).Split('\n'), line => line.StartsWith("[Error]") && !line.Contains("FetchRssItems"));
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

        /// <summary>
        /// A minimum quantity set in the auto-order window is what the supplier order fills from (MinQuantity); 0 removes it.
        /// </summary>
        [Fact]
        public void AutoRequest_SetsAMinimumQuantity()
        {
            MainWindowTests.StartProgram(sql);
            var good = new Good_v2 { Code = "1", DisplayName = "Сахар", PrintName = "Сахар", VatGroupID = 1, Status = 1 };
            good.GoodProperty = new GoodProperty(good, good.Properties);
            Assert.NotNull(good.AddGood(true));
            decimal saved = -1, removed = -1;
            using (var main = new FMain_v2())
            using (When<FAutoRequest>(f =>
            {
                var grid = (DataGridView)Field(f, "dgvGoods");
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => ((MinQuantity)r.DataBoundItem).GoodID == good.ID);
                Type(grid, row.Cells[3], "12");
                Invoke(f, "Save");
                saved = Minimum(good.ID);
                Type(grid, row.Cells[3], "0");
                Invoke(f, "Save");
                removed = Minimum(good.ID);
                f.Close();
            }))
            {
                string thrown = MainWindowTests.ThrownWhile(() => Press(main, "tsmiAutoRequest_Click"));
                Assert.True(thrown == "", thrown);
            }
            Assert.Equal(12m, saved);
            Assert.Equal(0m, removed);
        }

        /// <summary>Types a value into a grid cell as the user does (edit, text, end of edit).</summary>
        private static void Type(DataGridView grid, DataGridViewCell cell, string text)
        {
            grid.CurrentCell = cell;
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            grid.EndEdit();
        }

        private static decimal Minimum(int goodID)
        {
            Assert.True(MinQuantity.GetMinQuantities(out var quantities, goodID));
            return quantities.Single(q => q.Object.ID == TeltaRexData.Objects.First().ID).Quantity;
        }

        /// <summary>
        /// In «Мега Хенд» a group and a good are made, and one item of the good is taken in: a priced attribute with its
        /// label barcode and a draft receipt line of the site's document; without a cycle name no item is taken.
        /// </summary>
        [Fact]
        public void TelraTix_TakesInAnItem()
        {
            MainWindowTests.StartProgram(sql);
            int seen = sql.Messages.Length;
            int docNumber = 0;
            // The loads of its menu; the till's site is the site of the intake (the object choice is not asked then)
            Assert.True(Partner_v3.GetAll() && Organization_v3.GetOrganizations() && Object_v3.GetObjects());
            CurrentSettings_v2.ObjectID = TeltaRexData.Objects.First().ID;
            using (var form = new FTelraTix())
            {
                CurrentSettings_v2.ObjectID = 0;
                form.Show();
                using (When<FCreateGoodAndGroup>(f => { ((TextBox)Field(f, "tbName")).Text = "Куртки"; f.Save(); f.DialogResult = DialogResult.OK; }))
                    Press(form, "btnCreateGroup_Click");
                using (When<FCreateGoodAndGroup>(f => { ((TextBox)Field(f, "tbName")).Text = "Куртка"; f.Save(); f.DialogResult = DialogResult.OK; }))
                    Press(form, "btnCreateGood_Click");
                var good = ((Control)Field(form, "flpGoods")).Controls.OfType<Button>().Single(b => b.Text == "Куртка");

                Press(form, "btnGood_Click", good);
                Assert.Contains("Имя цикла не может быть пустым", sql.Messages.Substring(seen));

                ((TextBox)Field(form, "tbAttributeGroup")).Text = "Осень";
                using (When<FAttributeAdd>(f =>
                {
                    ((TextBox)f.Controls[0].Controls[1]).Text = "0,85";
                    ((NumericUpDown)f.Controls[0].Controls[3]).Value = 300;
                    Assert.True(f.Save());
                    docNumber = f.CurrentDocNumber;
                    f.DialogResult = DialogResult.OK;
                }))
                    Press(form, "btnGood_Click", good);
                form.Close();
            }
            Assert.True(docNumber > 0);
            var attribute = GoodAttribute.GetAllData().Rows.Cast<System.Data.DataRow>().Single(r => (string)r["Value"] == "0,85");
            Assert.Equal(300m, System.Convert.ToDecimal(attribute["PriceOut"]));
            Assert.EndsWith(((int)attribute["AttributeID"]).ToString("D8"), (string)attribute["Barcode"]);
            using (var connection = new System.Data.SqlClient.SqlConnection(CurrentSettings_v2.ConnectionString))
            {
                connection.Open();
                var command = new System.Data.SqlClient.SqlCommand("SELECT [OperType], [Status] FROM [Operations] WHERE [DocNumber] = @Doc AND [AttributeID] = @ID", connection);
                command.Parameters.AddWithValue("@Doc", docNumber);
                command.Parameters.AddWithValue("@ID", (int)attribute["AttributeID"]);
                using (var reader = command.ExecuteReader())
                {
                    Assert.True(reader.Read());
                    Assert.Equal((int)ECodeOperationType.Purchase, System.Convert.ToInt32(reader[0]));
                    Assert.Equal((int)EDocStatusType.Draft, System.Convert.ToInt32(reader[1]));
                }
            }
        }

        /// <summary>
        /// In «Мега Хенд» an item taken in (its attribute and receipt line, no images) is scanned in «Удаление характеристик»
        /// and removed: the attribute and its operation are gone and the window closes.
        /// </summary>
        [Fact]
        public void TelraTix_RemovesAnItemTakenIn()
        {
            MainWindowTests.StartProgram(sql);
            Assert.True(Partner_v3.GetAll() && Organization_v3.GetOrganizations() && Object_v3.GetObjects());
            CurrentSettings_v2.ObjectID = TeltaRexData.Objects.First().ID;
            DialogResult removed = DialogResult.None;
            var answer = new Timer { Interval = 50 };
            answer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList()
                .ForEach(box => box.GetType().GetMethod("YesClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { box, EventArgs.Empty }));
            using (answer)
            using (var form = new FTelraTix())
            {
                CurrentSettings_v2.ObjectID = 0;
                form.Show();
                using (When<FCreateGoodAndGroup>(f => { ((TextBox)Field(f, "tbName")).Text = "Шапки"; f.Save(); f.DialogResult = DialogResult.OK; }))
                    Press(form, "btnCreateGroup_Click");
                using (When<FCreateGoodAndGroup>(f => { ((TextBox)Field(f, "tbName")).Text = "Шапка"; f.Save(); f.DialogResult = DialogResult.OK; }))
                    Press(form, "btnCreateGood_Click");
                ((TextBox)Field(form, "tbAttributeGroup")).Text = "Зима";
                using (When<FAttributeAdd>(f =>
                {
                    ((TextBox)f.Controls[0].Controls[1]).Text = "0,4";
                    ((NumericUpDown)f.Controls[0].Controls[3]).Value = 150;
                    Assert.True(f.Save());
                    f.DialogResult = DialogResult.OK;
                }))
                    Press(form, "btnGood_Click", ((Control)Field(form, "flpGoods")).Controls.OfType<Button>().Single(b => b.Text == "Шапка"));
                var attribute = GoodAttribute.GetAllData().Rows.Cast<System.Data.DataRow>().Single(r => (string)r["Value"] == "0,4");

                answer.Start();
                using (When<FDeleteAttribute>(f =>
                {
                    var search = (TextBox)Field(f, "tbSearch");
                    search.Text = (string)attribute["Barcode"];
                    f.GetType().GetMethod("TbSearch_KeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { search, new KeyEventArgs(Keys.Return) });
                    Press(f, "btnRemove_Click");
                    removed = f.DialogResult;
                    if (f.Visible) f.Close();
                }))
                    Press(form, "BtnDeleteAttribute_Click");
                form.Close();

                Assert.True(removed == DialogResult.OK, sql.Messages);
                Assert.Equal(0, System.Convert.ToInt32(Scalar("SELECT COUNT(*) FROM [GoodsAttributes] WHERE [ID] = @ID", (int)attribute["AttributeID"])));
                Assert.Equal(0, System.Convert.ToInt32(Scalar("SELECT COUNT(*) FROM [Operations] WHERE [AttributeID] = @ID", (int)attribute["AttributeID"])));
            }
        }

        private static object Scalar(string query, int id)
        {
            using (var connection = new System.Data.SqlClient.SqlConnection(CurrentSettings_v2.ConnectionString))
            using (var command = new System.Data.SqlClient.SqlCommand(query, connection))
            {
                connection.Open();
                command.Parameters.AddWithValue("@ID", id);
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// A MAX benefit rule set in its window (group, percent, hours) is what the till's MaxBenefitSettings applies; outside
        /// its hours the rule gives no discount.
        /// </summary>
        [Fact]
        public void MaxBenefit_SetsARuleForTheTill()
        {
            MainWindowTests.StartProgram(sql);
            int groupID = DictionaryGroups.CreateGroup(ECodeDataType.Goods, "Молочные", 0);
            object shown = null;
            using (var main = new FMain_v2())
            using (When<FMaxBenefit>(f =>
            {
                Button(f, "Добавить").PerformClick();
                var grid = (DataGridView)Field(f, "dgvRules");
                // the group is picked in the cell's list
                grid.CurrentCell = grid.Rows[0].Cells[0];
                grid.BeginEdit(true);
                ((ComboBox)grid.EditingControl).SelectedValue = groupID;
                Type(grid, grid.Rows[0].Cells[1], "15");
                Type(grid, grid.Rows[0].Cells[2], "09:00");
                Type(grid, grid.Rows[0].Cells[3], "10:00");
                Button(f, "Сохранить").PerformClick();
                shown = grid.Rows[0].Cells[0].FormattedValue;
                f.Close();
            }))
            {
                string thrown = MainWindowTests.ThrownWhile(() => Press(main, "tsmiMaxBenefit_Click"));
                Assert.True(thrown == "", thrown);
            }
            // the rule's group is shown by its name
            Assert.Equal("Молочные", shown);
            var settings = LormeVan.TeltaRex.FrontOffice.MaxBenefitSettings.Load(readFromDB: true);
            var during = System.DateTime.Today.AddHours(9.5);
            Assert.True(settings.HasOpenRule(during, new System.Collections.Generic.List<int> { groupID }));
            Assert.Equal(15m, settings.MatchPercent(during, null, groupID));
            Assert.Equal(0m, settings.MatchPercent(System.DateTime.Today.AddHours(11), null, groupID));
        }

        /// <summary>
        /// A dish of an order, marked "Готово" on the cook monitor (FMain_v2's button), is what the till offers for issue;
        /// it leaves the monitor's list.
        /// </summary>
        [Fact]
        public void CookBoard_MarksADishReadyForTheTill()
        {
            MainWindowTests.StartProgram(sql);
            // the till in the cooking mode writes its orders' lines (AddUpdatePosition)
            CurrentSettings_v2.FrontMode = (int)CurrentSettings_v2.EFrontMode.Cooking;
            new Good_v2 { Code = "1", DisplayName = "Борщ", PrintName = "Борщ", VatGroupID = 1, Status = 1, PriceOut = 250, GoodProperty = new GoodProperty() }.AddGood(true);
            var order = new Order { DocNumber = 1, Object = new Object_v2 { ID = 1 }, Table = new Table(), Partner = new Partner_v2 { ID = 1 }, User = new User_v2 { ID = 1 } };
            Assert.True(order.AddOrder());
            var dish = new Operation { Good = new Good_v3 { ID = 1 }, GoodID = 1, Quantity = 1, PriceOut = 250 };
            Assert.True(Order.AddUpdatePosition(order, dish));
            int listed = -1, left = -1;
            using (var main = new FMain_v2())
            using (When<fCookBoard>(f =>
            {
                var grid = (DataGridView)Field(f, "dgvDishes");
                listed = grid.Rows.Count;
                Button(f, "Готово").PerformClick();
                left = grid.Rows.Count;
                f.Close();
            }))
            {
                string thrown = MainWindowTests.ThrownWhile(() => Press(main, "kryptonRibbonGroupButton1_Click"));
                Assert.True(thrown == "", thrown);
            }
            Assert.Equal(1, listed);
            Assert.Equal(0, left);
            var details = new OrderDetails { ID = dish.ID };
            details.GetStatus();
            Assert.True((bool)typeof(LormeVan.TeltaRex.FrontOffice.FShopStatic).GetMethod("IsDishReadyForIssue", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { details }));
        }

        /// <summary>
        /// Today set as a ban date in "Запрет по датам" stops the till's sale of an alcoholic good (CheckAlcoholSaleDates),
        /// not of another good.
        /// </summary>
        [Fact]
        public void AlcoholSaleBan_TodaysDateStopsAlcoholAtTheTill()
        {
            MainWindowTests.StartProgram(sql);
            using (var main = new FMain_v2())
            using (When<FAlcoholSaleBan>(f =>
            {
                ((DateTimePicker)Field(f, "dtpDate")).Value = System.DateTime.Today;
                Button(f, "Добавить").PerformClick();
                Button(f, "Сохранить").PerformClick();
                f.Close();
            }))
            {
                string thrown = MainWindowTests.ThrownWhile(() => Press(main, "tsmiAlcoholSaleBan_Click"));
                Assert.True(thrown == "", thrown);
            }
            Configuration_v2.GetAll();
            Operation Sale(string goodType) => new Operation { Good = new Good_v3 { ID = 1, Property = new GoodProperty_v3 { GoodType = goodType } }, Quantity = 1 };
            string message = string.Empty;
            Assert.False(new MethodsOperations().CheckAlcoholSaleDates(Sale("1"), ref message));
            Assert.Contains(System.DateTime.Today.ToString("dd.MM.yyyy"), message);
            Assert.True(new MethodsOperations().CheckAlcoholSaleDates(Sale("0"), ref message));
        }
    }
}
