using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.Tests;
using Xunit;

namespace LormeVan.UI.Tests
{
    /// <summary>
    /// Back-office jobs on a new database through FMain_v2's own buttons: a sale priced at its goods' sale prices (and its
    /// sums in the ABC report), the organizations and currencies catalogues, production to a second object, the taps catalogue,
    /// a label template made in Печать Этикеток and printed from there and from the goods list, Печать Этикеток opened again on a
    /// template chosen in it, its goods listed again after Создать and Печать with none ticked, the labels of a purchase's goods
    /// printed with a range box cleared, a partner found in a document by the ИНН typed on its card, the service mode's removal of cancelled documents and of
    /// sold goods' images.
    /// </summary>
    [Collection("SqlServer")]
    public class BackOfficeJobsTests
    {
        private readonly SqlServerFixture sql;

        public BackOfficeJobsTests(SqlServerFixture sql) => this.sql = sql;

        private static readonly System.Text.StringBuilder DialogFaults = new System.Text.StringBuilder();

        private static Timer OnDialog<T>(Action<T> steps, Func<T, bool> which = null) where T : Form => MainMenu.OnDialog(steps, DialogFaults, true, which);

        private static T Field<T>(object form, string name)
            => (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

        private static object Call(object form, string method, params object[] args)
            => form.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);

        private string Failures => DialogFaults + sql.Messages + MainMenu.Faults;

        /// <summary>A good made on the catalogue's card (Справочники, Товары, Создать).</summary>
        private static void MakeGood(FMain_v2 main, string name, string barcode, decimal priceIn, decimal priceOut, EGoodType type = EGoodType.GoodBase, string subType = null)
        {
            var goods = MainMenu.Press<FDictionary>(main, "tsmiGoods", "tsmiDictionary_Click");
            using (OnDialog<FGoodsEdit>(card =>
            {
                var fields = card.Controls.OfType<TableLayoutPanel>().Single().Controls.Cast<Control>().Where(c => !(c is Label)).ToList();
                fields[1].Text = name;
                fields[3].Text = barcode;
                ((NumericUpDown)fields[4]).Value = priceIn;
                ((NumericUpDown)fields[5]).Value = priceOut;
                ((ComboBox)fields[8]).SelectedValue = (int)type;
                if (subType != null) { fields[6].Text = "л"; fields[7].Text = subType; }
                card.AcceptButton.PerformClick();
            }))
                MainMenu.Handler(goods, "tsbAdd_ButtonClick");
        }

        /// <summary>Double-clicks the row with the given name in the list the document's "..." opens.</summary>
        private static Timer PickInList(string name) => OnDialog<FDictionary>(list =>
        {
            var grid = Field<DataGridView>(list, "dgwDictionary");
            var row = grid.Rows.Cast<DataGridViewRow>().First(r => name.Equals(r.Cells["DisplayName"].Value));
            grid.CurrentCell = row.Cells["DisplayName"];
            Call(list, "dgwDictionary_CellMouseDoubleClick", grid,
                new DataGridViewCellMouseEventArgs(0, row.Index, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)));
        });

        /// <summary>Posts the document with "Провести", the payment dialog (if any) confirmed with its OK; nothing created from it.</summary>
        private static string Post(FOperations document)
        {
            string asked = null;
            Field<Krypton.Toolkit.ButtonSpecAny>(document, "bshgReceiptEmailSMS").Checked = Krypton.Toolkit.ButtonCheckState.Unchecked;
            using (OnDialog<FPay>(pay =>
            {
                asked = Field<Label>(pay, "lblTotal").Text;
                ((Button)pay.AcceptButton).PerformClick();
            }))
            using (OnDialog<Form>(question => { }, f => f.Text == Resources.Lang.СоздатьНаОсновании + "?"))
                MainMenu.Handler(document, "tsbSaveApply_Click");
            Application.DoEvents();
            return asked;
        }

        /// <summary>
        /// A sale in the back office (Операции, Продажа) asks and saves its goods' sale prices for the buyer's price group;
        /// the ABC report (Отчёты, ABC) sums it by good.
        /// </summary>
        [Fact]
        public void BackOfficeSale_IsPricedAtTheSalePricesOfItsGoods()
        {
            using (var main = MainMenu.Open(sql))
            {
                MakeGood(main, "Хлеб Бородинский", "4607654321001", 30m, 45.50m);
                MakeGood(main, "Молоко 2,5%", "4607654321002", 52m, 74.30m);
                var sale = MainMenu.Press<FOperations>(main, "tsmiSale", "tsmiOperation_Click");
                var lines = Field<BindingSource>(sale, "bsCurrentOperation");
                var grid = Field<DataGridView>(sale, "dgvOperation");
                foreach (var (barcode, quantity) in new[] { ("4607654321001", "2"), ("4607654321002", "3") })
                {
                    Assert.True((bool)Call(sale, "SearchGood_v2", barcode, null, false), Failures);
                    // The quantity typed into its cell; then, as the grid's Enter after a scan, the next good goes into a new row.
                    grid.CurrentCell = grid["Quantity", lines.Position];
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = quantity;
                    grid.EndEdit();
                    lines.Position = lines.Add(new Operation());
                }
                // The buyer's name typed into its box, then Enter.
                Field<Control>(sale, "ktbPartner").Text = (string)MainMenu.Scalar("SELECT [DisplayName] FROM [Partners] WHERE [ID] = 1");
                Call(sale, "tbPartner_KeyDown", sale, new KeyEventArgs(Keys.Return));
                Assert.NotEqual(Resources.Lang.ЦГ + ": ", Field<ToolStripItem>(sale, "tsddbPriceGroup").Text);

                string asked = Post(sale);
                Assert.True(asked != null && asked.StartsWith($"К оплате: {313.90m:N2}"), asked + Failures);

                // Отчёты, ABC: the period from today, Сформировать.
                var abc = MainMenu.Press<IxvaTo.ABCAnaliz.fABC>(main, "tsmiABC", "tsmiABC_Click");
                Field<DateTimePicker>(abc, "dtpDateStart").Value = DateTime.Today;
                Field<DateTimePicker>(abc, "dtpDateEnd").Value = DateTime.Today.AddDays(1);
                MainMenu.Handler(abc, "btnApply_Click");
                Assert.Equal(new[] { "Молоко 2,5%|222.90", "Хлеб Бородинский|91.00" }, Field<DataGridView>(abc, "dgvReport").Rows.Cast<DataGridViewRow>()
                    .Select(r => $"{r.Cells["GoodName"].Value}|{Convert.ToDecimal(r.Cells["SalesPriceOut"].Value).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)}")
                    .OrderBy(r => r));
            }
            Assert.Equal(313.90m, Math.Round(Convert.ToDecimal(MainMenu.Scalar("SELECT SUM([Quantity] * [PriceOut]) FROM [Operations] WHERE [OperType] = @Type",
                ("@Type", (int)ECodeOperationType.Sale))), 2));
            Assert.Equal(313.90m, Convert.ToDecimal(MainMenu.Scalar("SELECT SUM([PaySum]) FROM [Payments]")));
        }

        /// <summary>
        /// With the average purchase price ("Средняя приходная цена"), a purchase that brings a good sold short back to nothing
        /// on hand (2 sold with none in stock, then 2 bought at a new price) is posted, its good's purchase price the new one.
        /// </summary>
        [Fact]
        public void AveragePurchasePrice_PurchaseOfWhatWasSoldShort_IsPostedAtItsPrice()
        {
            int purchases;
            using (var main = MainMenu.Open(sql))
            {
                CurrentSettings_v2.SetSetting("PriceInMethod", 1, false);
                try
                {
                    MakeGood(main, "Хлеб Бородинский", "4607654321001", 30m, 45.50m);
                    foreach (var (menu, price) in new[] { ("tsmiSale", 30m), ("tsmiPurchase", 34m) })
                    {
                        var document = MainMenu.Press<FOperations>(main, menu, "tsmiOperation_Click");
                        Assert.True((bool)Call(document, "SearchGood_v2", "4607654321001", null, false), Failures);
                        var line = (Operation)Field<BindingSource>(document, "bsCurrentOperation").Current;
                        line.Quantity = 2;
                        line.PriceIn = price;
                        Field<Control>(document, "ktbPartner").Text = (string)MainMenu.Scalar("SELECT [DisplayName] FROM [Partners] WHERE [ID] = 1");
                        Call(document, "tbPartner_KeyDown", document, new KeyEventArgs(Keys.Return));
                        Post(document);
                    }
                }
                finally { CurrentSettings_v2.SetSetting("PriceInMethod", 0, false); }
                purchases = Convert.ToInt32(MainMenu.Scalar("SELECT COUNT(*) FROM [Operations] WHERE [OperType] = @Type", ("@Type", (int)ECodeOperationType.Purchase)));
            }

            Assert.True(purchases == 1, purchases + Failures);
            Assert.Equal(34m, Convert.ToDecimal(MainMenu.Scalar("SELECT [Price] FROM [GoodsPrices] WHERE [GoodID] = 1 AND [PriceGroupID] = 1")));
        }

        /// <summary>
        /// Диспетчер печати: Операции, Приход, "По умолчанию" assigns the purchase's form from the program's Documents folder;
        /// a purchase posted then opens its print page with its rows.
        /// </summary>
        [Fact]
        public void PurchasePosted_IsPrintedWithTheDefaultFormOfThePrintManager()
        {
            // The purchase's form that the build ships, where the program names its Documents folder (base directory + "Documents\";
            // under the test host the base directory has no closing slash).
            string forms = Path.Combine(AppDomain.CurrentDomain.BaseDirectory + "Documents", "Purchase");
            Directory.CreateDirectory(forms);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Documents", "Purchase", "ru_Purchase.frx"), Path.Combine(forms, "ru_Purchase.frx"), true);
            string assigned = null;
            try
            {
                using (var main = MainMenu.Open(sql))
                {
                    MakeGood(main, "Сырок глазированный", "4607000070017", 18.40m, 29.90m);
                    using (OnDialog<LormeVan.TeltaRex.FPrintManager>(manager =>
                    {
                        var tree = Field<TreeView>(manager, "tvPrintManger");
                        tree.SelectedNode = tree.Nodes["tnOperations"].Nodes.Cast<TreeNode>().Single(n => n.Text == "Приход");
                        Call(manager, "kcmiByOperations_Click", manager, EventArgs.Empty);
                        assigned = string.Join(",", Field<DataGridView>(manager, "dgvDocuments").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["colDocName"].Value));
                        Call(manager, "btnSave_Click", manager, EventArgs.Empty);
                    }))
                        Call(main, "TsmiServiceItem_Click", new Krypton.Toolkit.KryptonContextMenuItem { Tag = "tsmiPrintManager" }, EventArgs.Empty);
                    Assert.True(assigned == "Приход", assigned + Failures);

                    var purchase = MainMenu.Press<FOperations>(main, "tsmiPurchase", "tsmiOperation_Click");
                    Field<Control>(purchase, "ktbPartner").Text = (string)MainMenu.Scalar("SELECT [DisplayName] FROM [Partners] WHERE [ID] = 1");
                    Call(purchase, "tbPartner_KeyDown", purchase, new KeyEventArgs(Keys.Return));
                    Assert.True((bool)Call(purchase, "SearchGood_v2", "4607000070017", null, false), Failures);
                    Post(purchase);

                    var page = Field<Krypton.Workspace.KryptonWorkspace>(main, "kwMain").ActiveCell.SelectedPage;
                    TextBox View(Control parent) => parent.Controls.Cast<Control>().Select(c => c as TextBox ?? View(c)).FirstOrDefault(t => t != null);
                    Assert.True(page.Text.EndsWith(" Приход №1") && page.Controls[0] is FPreviewFastReport, page.Text + Failures);
                    Assert.Contains("Сырок глазированный", View(page).Text);
                }
            }
            // The assigned forms are kept in the data folder, which every test shares.
            finally { File.Delete(Paths.PathDataApp + "PrintManager.xml"); }
        }

        [Fact]
        public void OrganizationsAndCurrencies_OpenWithTheirRows()
        {
            using (var main = MainMenu.Open(sql))
            {
                int faults = MainMenu.Faults.Length;
                var organizations = MainMenu.Press<FDictionary>(main, "tsmiOrganizations", "tsmiDictionary_Click");
                Assert.True(organizations != null && MainMenu.Faults.Length == faults, Failures);
                Assert.Contains(Field<DataGridView>(organizations, "dgwDictionary").Rows.Cast<DataGridViewRow>(),
                    r => MainMenu.Scalar("SELECT [DisplayName] FROM [Organizations] WHERE [ID] = 1").Equals(r.Cells["DisplayName"].Value));

                int listed = -1;
                using (OnDialog<FDictionarySpecial>(list => listed = Field<DataGridView>(list, "dgvDictionarySpecial").Rows.Count))
                    MainMenu.Press<Form>(main, "tsmiCurrencies", "tsmiCurrencies_Click");
                Assert.True(listed > 0 && listed == Convert.ToInt32(MainMenu.Scalar("SELECT COUNT(*) FROM [Currencies]")), listed + Failures);
            }
        }

        /// <summary>Text typed into the currencies' search box leaves the rows that hold it; text that none holds leaves none.</summary>
        [Fact]
        public void Currencies_SearchBoxKeepsTheRowsHoldingTheTypedText()
        {
            using (var main = MainMenu.Open(sql))
            {
                int all = -1, none = -1, found = -1, holding = -1, cleared = -1;
                using (OnDialog<FDictionarySpecial>(list =>
                {
                    var grid = Field<DataGridView>(list, "dgvDictionarySpecial");
                    var search = Field<TextBox>(list, "tbSearch");
                    all = grid.Rows.Count;
                    string name = grid.Rows[0].Cells["DisplayName"].Value.ToString();
                    search.Text = "нет такой валюты";
                    none = grid.Rows.Count;
                    search.Text = name;
                    found = grid.Rows.Count;
                    holding = grid.Rows.Cast<DataGridViewRow>().Count(r => r.Cells.Cast<DataGridViewCell>().Any(c => Convert.ToString(c.Value).Contains(name)));
                    search.Text = "";
                    cleared = grid.Rows.Count;
                }))
                    MainMenu.Press<Form>(main, "tsmiCurrencies", "tsmiCurrencies_Click");
                Assert.True(all > 0 && none == 0 && found > 0 && found == holding && cleared == all, $"{all} {none} {found} {holding} {cleared}" + Failures);
            }
        }

        /// <summary>
        /// A second object made on the objects card; after a new start of the program a recipe is produced into it, the
        /// object picked in the production's "В объект" list.
        /// </summary>
        [Fact]
        public void Production_IsPostedToASecondObjectPickedAfterAFreshStart()
        {
            var main = MainMenu.Open(sql);
            try
            {
                MakeGood(main, "Коктейль Мохито", "4600000000031", 60m, 250m, EGoodType.Recipe);
                var objects = MainMenu.Press<FDictionary>(main, "tsmiObjects", "tsmiDictionary_Click");
                using (OnDialog<FObjectsEdit>(card =>
                {
                    foreach (var (field, text) in new[] { ("tbDisplayName", "Бар"), ("tbPrintName", "Бар"), ("tbDocPrefix", "Б") })
                        card.Controls.Find(field, true).Single().Text = text;
                    card.Controls.Find("btnSave", true).OfType<Button>().Single().PerformClick();
                }))
                    MainMenu.Handler(objects, "tsbAdd_ButtonClick");
                int bar = Convert.ToInt32(MainMenu.Scalar("SELECT [ID] FROM [Objects] WHERE [DisplayName] = N'Бар'"));

                // The program started again: Program.Main makes a new data set.
                main.Close();
                main.Dispose();
                CurrentSettings_v2.dsGlobalData = new dsGlobalData();
                main = new FMain_v2();
                main.Show();
                Application.DoEvents();

                var production = MainMenu.Press<FOperations>(main, "tsmiProduction", "tsmiOperation_Click");
                Assert.True((bool)Call(production, "SearchGood_v2", "4600000000031", null, false), Failures);
                ((Operation)Field<BindingSource>(production, "bsCurrentOperation").Current).Quantity = 2;
                // "В объект": its "..." opens the objects list.
                Assert.True(Field<Control>(production, "ktbTransferObject").Visible, Failures);
                using (PickInList("Бар"))
                    MainMenu.Handler(production, "btnSelectTransferObject_Click");
                Assert.True(production.opData.ObjectTransfer?.ID == bar, Failures);
                Post(production);

                object produced = MainMenu.Scalar("SELECT SUM(o.[Quantity]) FROM [Operations] o JOIN [Goods] g ON g.[ID] = o.[GoodID] WHERE o.[OperType] = @Type AND g.[DisplayName] = N'Коктейль Мохито'",
                    ("@Type", (int)ECodeOperationType.Production));
                Assert.True(!(produced is DBNull) && Convert.ToDecimal(produced) == 2m, produced + Failures);
            }
            finally { main.Dispose(); }
        }

        /// <summary>A tap saved through Контроль кранов (a draught beer made on the goods card) is listed under Краны.</summary>
        [Fact]
        public void TapSavedInTapControl_IsListedUnderTaps()
        {
            // The taps list is kept across the databases of this test run (BeerTap.GetAll leaves it when no tap is found).
            Action forgetTaps = () => { TeltaRexData.BeerTaps.Clear(); TeltaRexData.BeerTaps.OriginalList.Clear(); };
            forgetTaps();
            using (var main = MainMenu.Open(sql))
            {
                MakeGood(main, "Пиво светлое", "4600000000024", 80m, 150m, subType: Resources.Lang.DraftBeer);
                using (OnDialog<FBeerTapControl>(list =>
                {
                    using (OnDialog<LormeVan.UI.Dictionaries.FormsEdit.FBeerTapEdit>(edit =>
                    {
                        using (PickInList("Пиво светлое"))
                            MainMenu.Handler(edit, "bsaOpenGoods_Click");
                        Field<Control>(edit, "ktbName").Text = "Кран 1";
                        MainMenu.Handler(edit, "tsbSaveApply_Click");
                    }))
                        list.Controls.OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>().First(i => i.Text == "Добавить").PerformClick();
                }))
                    MainMenu.Handler(main, "tsmiBeerTapControl_Click");

                int faults = MainMenu.Faults.Length;
                var taps = MainMenu.Press<FDictionary>(main, "tsmiBeerTaps", "tsmiDictionary_Click");
                Assert.True(taps != null && MainMenu.Faults.Length == faults, Failures);
                Assert.Contains(Field<DataGridView>(taps, "dgwDictionary").Rows.Cast<DataGridViewRow>(), r => "Кран 1".Equals(r.Cells["DisplayName"].Value));
            }
            forgetTaps();
        }

        /// <summary>
        /// "Создать" on the label templates page: the designer opens on the kind's sample and saves it into the labels folder,
        /// through the program's save dialog, under the name typed there.
        /// </summary>
        private static void NewLabelTemplate(Form labels, string name)
        {
            using (OnDialog<Form>(designer =>
            {
                using (OnDialog<Form>(save =>
                {
                    save.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = name;
                    ((Button)save.AcceptButton).PerformClick();
                }, f => f.Text == "Save As"))
                    designer.Controls[0].Controls.OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>().First(i => i.Text == "Сохранить").PerformClick();
            }, f => f.Controls.OfType<FastReport.Design.Designer>().Any()))
                Field<Button>(labels, "btnCreateTemplate").PerformClick();
        }

        /// <summary>Two goods made on the catalogue's card, then Модули, Печать Этикеток, "Все товары" (both arrive ticked).</summary>
        private static LormeVan.TeltaRex.Modules.LabelManager.FLabelManager LabelsOfAllGoods(FMain_v2 main)
        {
            MakeGood(main, "Сыр Российский 200 г", "4607001230015", 120m, 189.90m);
            MakeGood(main, "Масло сливочное 82,5% 180 г", "4607001230022", 145m, 229m);
            var labels = MainMenu.Press<LormeVan.TeltaRex.Modules.LabelManager.FLabelManager>(main, "tsmiLabelManager", "tsmiLabelManager_Click");
            Field<Button>(labels, "btnAllGoods").PerformClick();
            return labels;
        }

        /// <summary>"Печать" on the templates page: the text of the labels' preview, or null if none opened.</summary>
        private static string PrintLabels(Form labels)
        {
            string shown = null;
            using (OnDialog<Form>(preview => shown = preview.Controls[0].Controls.OfType<TextBox>().Single().Text,
                f => f.Controls.OfType<FastReport.Preview.PreviewControl>().Any()))
                Field<Button>(labels, "btnRightAction").PerformClick();
            return shown;
        }

        /// <summary>
        /// Templates made in Модули, Печать Этикеток ("Все товары", "Создать", saved from the designer) are listed, and "Печать"
        /// shows the labels of the two ticked goods.
        /// </summary>
        [Fact]
        public void LabelTemplateMadeInTheDesigner_PrintsTheTickedGoods()
        {
            using (var main = MainMenu.Open(sql))
            {
                var labels = LabelsOfAllGoods(main);
                NewLabelTemplate(labels, "Ценник 30x20");
                NewLabelTemplate(labels, "Этикетка 58x40");
                var listed = Field<DataGridView>(labels, "dgvTemplates").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["colName"].Value).ToList();
                Assert.True(listed.Contains("Ценник 30x20") && listed.Contains("Этикетка 58x40"), string.Join("|", listed) + Failures);

                string shown = PrintLabels(labels);
                Assert.True(shown != null && shown.Contains("Сыр Российский 200 г") && shown.Contains("Масло сливочное 82,5% 180 г"), shown + Failures);
            }
        }

        /// <summary>
        /// Печать Этикеток lists each template once; closed (the page's ×) with a template chosen that is neither the first nor the
        /// last, it opens again on that template.
        /// </summary>
        [Fact]
        public void LabelManager_OpensAgainOnTheTemplateChosen()
        {
            using (var main = MainMenu.Open(sql))
            {
                var labels = MainMenu.Press<LormeVan.TeltaRex.Modules.LabelManager.FLabelManager>(main, "tsmiLabelManager", "tsmiLabelManager_Click");
                Field<Button>(labels, "btnAllGoods").PerformClick();
                NewLabelTemplate(labels, "Ценник 40x25");
                NewLabelTemplate(labels, "Этикетка 70x50");
                NewLabelTemplate(labels, "Этикетка 58x30");
                var grid = Field<DataGridView>(labels, "dgvTemplates");
                Assert.True(grid.Rows.Count == Directory.GetFiles(Paths.GetPathTemplateLabel, "*.frx").Length, grid.Rows.Count + Failures);
                grid.CurrentCell = grid.Rows[grid.Rows.Count - 2].Cells["colName"];
                object chosen = grid.CurrentCell.Value;

                var workspace = Field<Krypton.Workspace.KryptonWorkspace>(main, "kwMain");
                Control Close(Control parent) => parent.Controls.Cast<Control>()
                    .Select(c => c is Button b && b.Tag is Krypton.Toolkit.ButtonSpecAny spec && spec.Type == Krypton.Toolkit.PaletteButtonSpecStyle.Close ? c : Close(c))
                    .FirstOrDefault(c => c != null);
                ((Button)Close(workspace.ActiveCell)).PerformClick();

                labels = MainMenu.Press<LormeVan.TeltaRex.Modules.LabelManager.FLabelManager>(main, "tsmiLabelManager", "tsmiLabelManager_Click");
                Assert.True(labels != null, Failures);
                Assert.Equal(chosen, Field<DataGridView>(labels, "dgvTemplates").CurrentRow.Cells["colName"].Value);
            }
        }

        /// <summary>
        /// With no goods ticked (unticked on Выбор позиций from its column's menu), a template made with Создать and then Печать,
        /// which answers that there is nothing to print, leave the goods listed: the one then ticked there is what Печать shows.
        /// </summary>
        [Fact]
        public void LabelsWithNothingTicked_ListTheGoodsAgain()
        {
            using (var main = MainMenu.Open(sql))
            {
                var labels = LabelsOfAllGoods(main);
                var tabs = Field<TabControl>(labels, "tcMain");
                var goods = Field<DataGridView>(labels, "dgvDictionary");
                tabs.SelectedTab = Field<TabPage>(labels, "tpSelectedGoods");
                Field<ToolStripMenuItem>(labels, "tsmiDisabledAllPositions").PerformClick();
                tabs.SelectedTab = Field<TabPage>(labels, "tpTemplates");
                // A name no other test saves: the save dialog would ask whether to replace the file.
                NewLabelTemplate(labels, "Ценник 50x30");
                Assert.True(goods.Rows.Count == 2, "after Создать: " + goods.Rows.Count + Failures);
                int seen = sql.Messages.Length;
                Field<Button>(labels, "btnRightAction").PerformClick();
                Assert.Contains("Нет данных для печати", sql.Messages.Substring(seen));

                tabs.SelectedTab = Field<TabPage>(labels, "tpSelectedGoods");
                Assert.True(goods.Rows.Count == 2, "after Печать: " + goods.Rows.Count + Failures);
                var tick = goods.Rows.Cast<DataGridViewRow>().Single(r => "4607001230022".Equals(r.Cells["colBarcode"].Value)).Cells["colCheck"];
                // A click on the box: the grid has the focus, and the tick is kept once the focus goes to the tabs.
                goods.Focus();
                var at = goods.GetCellDisplayRectangle(tick.ColumnIndex, tick.RowIndex, false);
                var click = new MouseEventArgs(MouseButtons.Left, 1, at.X + at.Width / 2, at.Y + at.Height / 2, 0);
                foreach (var step in new[] { "OnMouseDown", "OnMouseClick", "OnMouseUp" })
                    typeof(DataGridView).GetMethod(step, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(MouseEventArgs) }, null).Invoke(goods, new object[] { click });
                tabs.Focus();
                tabs.SelectedTab = Field<TabPage>(labels, "tpTemplates");

                string shown = PrintLabels(labels);
                Assert.True(shown != null && shown.Contains("Масло сливочное 82,5% 180 г") && !shown.Contains("Сыр"), shown + Failures);
            }
        }

        /// <summary>
        /// Печать Этикеток, "Товары в операциях": the goods of a posted purchase loaded, the range's upper box then cleared; Далее,
        /// a template made with Создать and Печать show their labels.
        /// </summary>
        [Fact]
        public void LabelsOfGoodsInOperations_WithARangeBoxCleared_ArePrinted()
        {
            using (var main = MainMenu.Open(sql))
            {
                MakeGood(main, "Кефир 1% 900 г", "4607001230039", 61m, 89.90m);
                var purchase = MainMenu.Press<FOperations>(main, "tsmiPurchase", "tsmiOperation_Click");
                Field<Control>(purchase, "ktbPartner").Text = (string)MainMenu.Scalar("SELECT [DisplayName] FROM [Partners] WHERE [ID] = 1");
                Call(purchase, "tbPartner_KeyDown", purchase, new KeyEventArgs(Keys.Return));
                Assert.True((bool)Call(purchase, "SearchGood_v2", "4607001230039", null, false), Failures);
                Post(purchase);

                var labels = MainMenu.Press<LormeVan.TeltaRex.Modules.LabelManager.FLabelManager>(main, "tsmiLabelManager", "tsmiLabelManager_Click");
                Field<Button>(labels, "btnGoodsInOperations").PerformClick();
                Field<Button>(labels, "btnLoadGoodsDocuments").PerformClick();
                Field<TextBox>(labels, "tbRangeMax").Text = "";
                Field<Button>(labels, "btnRightAction").PerformClick();
                NewLabelTemplate(labels, "Ценник 60x40");

                string shown = PrintLabels(labels);
                Assert.True(shown != null && shown.Contains("Кефир 1% 900 г"), shown + Failures);
            }
        }

        /// <summary>
        /// The ИНН typed on a partner's card (Справочники, Партнёры, Создать) is what a document's partner box finds it by.
        /// </summary>
        [Fact]
        public void PartnerINNTypedOnItsCard_FindsThePartnerInADocument()
        {
            using (var main = MainMenu.Open(sql))
            {
                var partners = MainMenu.Press<FDictionary>(main, "tsmiPartners", "tsmiDictionary_Click");
                using (OnDialog<FPartnersEdit>(card =>
                {
                    var fields = card.Controls.OfType<TableLayoutPanel>().Single().Controls.Cast<Control>().ToList();
                    Control Box(string caption) => fields[fields.FindIndex(c => c is Label && c.Text == caption) + 1];
                    Box("Наименование").Text = "ООО Хлебозавод Северный";
                    Box("ИНН").Text = "7716000083";
                    card.AcceptButton.PerformClick();
                }))
                    MainMenu.Handler(partners, "tsbAdd_ButtonClick");

                var purchase = MainMenu.Press<FOperations>(main, "tsmiPurchase", "tsmiOperation_Click");
                Field<Control>(purchase, "ktbPartner").Text = "7716000083";
                // Not found, the partner box would ask or open the catalogue: that window is closed.
                using (OnDialog<Form>(unexpected => { }))
                    Call(purchase, "tbPartner_KeyDown", purchase, new KeyEventArgs(Keys.Return));
                Assert.True(Field<Control>(purchase, "ktbPartner").Text == "ООО Хлебозавод Северный", Failures);
            }
        }

        /// <summary>
        /// Once a template is saved as LabelDefault (Печать Этикеток, "Редактор шаблонов", "Создать"), the goods list's Печать,
        /// Ценник and Этикетка print with it.
        /// </summary>
        [Fact]
        public void GoodsListPriceTagAndLabel_PrintWithTheLabelDefaultTemplate()
        {
            using (var main = MainMenu.Open(sql))
            {
                MakeGood(main, "Сыр Российский 200 г", "4607001230015", 120m, 189.90m);
                var labels = MainMenu.Press<LormeVan.TeltaRex.Modules.LabelManager.FLabelManager>(main, "tsmiLabelManager", "tsmiLabelManager_Click");
                Field<Button>(labels, "btnRightAction").PerformClick();
                NewLabelTemplate(labels, "LabelDefault");

                var goods = MainMenu.Press<FDictionary>(main, "tsmiGoods", "tsmiDictionary_Click");
                int seen = sql.Messages.Length;
                Field<ToolStripMenuItem>(goods, "tsmiPrintPriceTagDefault").PerformClick();
                Field<ToolStripMenuItem>(goods, "tsmiPrintLabelDefault").PerformClick();
                // The pages go to Windows' default printer; this machine has none.
                string shown = sql.Messages.Substring(seen);
                Assert.True(System.Text.RegularExpressions.Regex.Matches(shown, "No printers are installed").Count == 2, shown + Failures);
            }
        }

        /// <summary>Режим обслуживания: the job's Выполнить, its question answered Да.</summary>
        private static void RunServiceJob(string handler)
        {
            using (var yes = new Timer { Interval = 50 })
            using (var godMode = new FGodMode())
            {
                yes.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList()
                    .ForEach(box => box.GetType().GetMethod("YesClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { box, EventArgs.Empty }));
                yes.Start();
                godMode.Show();
                MainMenu.Handler(godMode, handler);
            }
        }

        /// <summary>
        /// Режим обслуживания, "удаляет все документы помеченные для аннулирования", Выполнить answered Да: the cancelled sale is
        /// deleted, and the job leaves no transaction behind on the window's thread for the saves that follow.
        /// </summary>
        [Fact]
        public void CancelledDocumentsRemovedInServiceMode_LeaveNoTransactionOpen()
        {
            using (var main = MainMenu.Open(sql))
            {
                MainMenu.Scalar("INSERT INTO [Operations] ([OperType], [ParentDoc], [DocPrefix], [DocNumber], [PartnerID], [GoodID], [AttributeID], [ObjectID], [Quantity], [Sign], " +
                    "[PriceIn], [PriceOut], [PriceOutNotEdit], [Discount], [VatIn], [VatOut], [RoundSum], [CurrencyID], [CurrencyValue], [CreatedUserID], [CreatedDateTime], " +
                    "[EditedUserID], [EditedDateTime], [EmployeeID], [DocInNote], [DocInDate], [Note], [MachineName], [Status]) " +
                    "VALUES (2, '', '', 21, 1, 1, 0, 1, 1, -1, 40, 50, 50, 0, 48, 60, 0, 1, 1, 1, GETDATE(), 1, GETDATE(), 0, '', GETDATE(), '', 'POS1', 0)");
                RunServiceJob("btnRemoveRevokeDocs_Click");

                Assert.Equal(0, Convert.ToInt32(MainMenu.Scalar("SELECT COUNT(*) FROM [Operations] WHERE [Status] = 0")));
                Assert.True(System.Transactions.Transaction.Current == null, Failures);
            }
        }

        /// <summary>
        /// Режим обслуживания, "удаление картинок для проданных товаров", Выполнить answered Да: the image of a good sold three weeks ago is
        /// written to its file under Logs\RemovedImages and deleted from the database.
        /// </summary>
        [Fact]
        public void SoldGoodsImagesRemovedInServiceMode_AreSavedToFilesAndDeleted()
        {
            using (var main = MainMenu.Open(sql))
            {
                int goodId = Convert.ToInt32(MainMenu.Scalar("EXEC [dbo].[sp_AddNewGood] '102', N'Шарф', N'Шарф', '', '4600000000002', N'шт', '', 1.0, 0, 1, 1, '', 1, 1"));
                MainMenu.Scalar("INSERT INTO [GoodsImages] ([GoodID], [AttributeID], [FileName], [ImageData]) VALUES (@GoodID, 7, 'scarf.jpg', @Data)",
                    ("@GoodID", goodId), ("@Data", new byte[] { 1, 2, 3 }));
                MainMenu.Scalar("INSERT INTO [Operations] ([OperType], [ParentDoc], [DocPrefix], [DocNumber], [PartnerID], [GoodID], [AttributeID], [ObjectID], [Quantity], [Sign], " +
                    "[PriceIn], [PriceOut], [PriceOutNotEdit], [Discount], [VatIn], [VatOut], [RoundSum], [CurrencyID], [CurrencyValue], [CreatedUserID], [CreatedDateTime], " +
                    "[EditedUserID], [EditedDateTime], [EmployeeID], [DocInNote], [DocInDate], [Note], [MachineName], [Status]) " +
                    "VALUES (2, '', '', 22, 1, @GoodID, 7, 1, 1, -1, 40, 50, 50, 0, 48, 60, 0, 1, 1, 1, @Date, 1, @Date, 0, '', @Date, '', 'POS1', 1)",
                    ("@GoodID", goodId), ("@Date", DateTime.Now.AddDays(-21)));
                RunServiceJob("Button1_Click");

                Assert.True(File.Exists($"{Paths.PathDataApp}Logs\\RemovedImages\\{goodId}_7.jpg"), Failures);
                Assert.True(Convert.ToInt32(MainMenu.Scalar("SELECT COUNT(*) FROM [GoodsImages]")) == 0, Failures);
            }
        }
    }
}
