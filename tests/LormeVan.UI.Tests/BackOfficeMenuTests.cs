using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClosedXML.Excel;
using LormeVan.BusinesLogic;
using LormeVan.Tests;
using Xunit;

namespace LormeVan.UI.Tests
{
    /// <summary>
    /// Back-office menu jobs on a new database, through FMain_v2's own buttons: each window opens on its data.
    /// </summary>
    [Collection("SqlServer")]
    public class BackOfficeMenuTests
    {
        private readonly SqlServerFixture sql;

        public BackOfficeMenuTests(SqlServerFixture sql) => this.sql = sql;

        private static readonly System.Text.StringBuilder DialogFaults = new System.Text.StringBuilder();

        private static Timer OnDialog<T>(Action<T> steps, bool modal = false) where T : Form => MainMenu.OnDialog(steps, DialogFaults, modal);

        private static T Field<T>(object form, string name)
            => (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

        private static void Execute(string sql, params (string, object)[] parameters) => MainMenu.Scalar(sql, parameters);

        /// <summary>Presses the button and gives the window it opened in a page, with what went wrong on the way.</summary>
        private T Page<T>(FMain_v2 main, string button, string handler) where T : Form
        {
            int seen = sql.Messages.Length, faults = MainMenu.Faults.Length;
            var page = MainMenu.Press<T>(main, button, handler);
            string failures = string.Join("\n", sql.Messages.Substring(seen).Split('\n').Where(l => l.StartsWith("[Error]") || l.StartsWith("[Critical]")))
                + MainMenu.Faults.ToString().Substring(faults);
            Assert.True(page != null && failures == "", $"{button}: {page} {sql.Messages.Substring(seen)} {failures}");
            return page;
        }

        [Fact]
        public void DatabaseWizard_SavesTheDatabaseItHasJustCreated()
        {
            using (var wizard = new FMasterDatabase())
            {
                wizard.CreateControl();
                Field<TextBox>(wizard, "tbServer").Text = sql.Server;
                Field<TextBox>(wizard, "tbUser").Text = "sa";
                Field<TextBox>(wizard, "tbPassword").Text = sql.Password;
                string name = "Shop" + Guid.NewGuid().ToString("N").Substring(0, 8);
                Field<TextBox>(wizard, "tbNameBase").Text = name;

                MainMenu.Handler(wizard, "btnCreate_Click");
                MainMenu.Handler(wizard, "btnOK_Click");

                Assert.True(DialogResult.OK == wizard.DialogResult, sql.Messages);
                Assert.Equal(name, CurrentSettings_v2.DatabaseName);
            }
        }

        [Theory]
        [InlineData("tsmiJournalClients", "tsmiJournalClients_Click", typeof(FScheduler))]
        [InlineData("tsmiEquipment", "tsmiDictionary_Click", typeof(FDictionary))]
        [InlineData("tsmiBeerTaps", "tsmiDictionary_Click", typeof(FDictionary))]
        [InlineData("krgbContract", "krgbContract_Click", typeof(LormeVan.Modules.ObleVia.FContracts))]
        [InlineData("tsmiGisMT", "kcmGisMT_Click", typeof(CylaRen.fChestnyZnak))]
        [InlineData("tsmiServiceReport", "tsmiServiceReport_Click", typeof(IxvaTo.FServiceReportFilter))]
        [InlineData("tsmiABC", "tsmiABC_Click", typeof(IxvaTo.ABCAnaliz.fABC))]
        [InlineData("tsmiProduction", "tsmiOperation_Click", typeof(FOperations))]
        public void MenuButton_OpensItsWindow(string button, string handler, Type window)
        {
            using (var main = MainMenu.Open(sql))
            {
                var page = (Form)typeof(BackOfficeMenuTests).GetMethod(nameof(Page), BindingFlags.Instance | BindingFlags.NonPublic)
                    .MakeGenericMethod(window).Invoke(this, new object[] { main, button, handler });
                Application.DoEvents();
                // No wait window is left behind.
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is FProcessView);
                main.Close();
            }
        }

        [Theory]
        [InlineData("tsmiBonuses", "tsmiBonuses_Click", typeof(FConfigBonuses), "Bonuses")]
        [InlineData("tsmiPricesRules", "tsmiPricesRules_Click", typeof(FDictionaryLoyalityRules), "PricesRules")]
        [InlineData("tsmiPaymentsTypes", "tsmiPaymentsTypes_Click", typeof(FDataList), "PaymentsTypes")]
        public void TableWindow_ListsItsRows(string button, string handler, Type window, string table)
        {
            using (var main = MainMenu.Open(sql))
            {
                if (table == "PricesRules")
                    Execute("INSERT INTO [PricesRules] ([Name], [Script], [Status]) VALUES (N'Скидка 5%', '', 1)");
                int rows = -1, seen = sql.Messages.Length;
                var timer = new Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType() == window);
                    if (dialog == null) return;
                    timer.Stop();
                    Application.DoEvents();
                    rows = dialog.Controls.OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow);
                    dialog.Close();
                };
                using (timer)
                {
                    timer.Start();
                    MainMenu.Press<Form>(main, button, handler);
                }

                Assert.True(Convert.ToInt32(MainMenu.Scalar($"SELECT COUNT(*) FROM [{table}]")) == rows, rows + sql.Messages.Substring(seen) + MainMenu.Faults);
                Assert.True(rows > 0 || table == "Bonuses", table);
            }
        }

        [Fact]
        public void PaymentType_TypedIntoTheList_IsSaved()
        {
            using (var main = MainMenu.Open(sql))
            {
                int seen = sql.Messages.Length;
                // The name typed into the grid's new row and Enter, then "Сохранить".
                using (OnDialog<FDataList>(list =>
                {
                    var grid = list.Controls.OfType<DataGridView>().Single();
                    grid.Focus();
                    grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells["Name"];
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = "Оплата по QR";
                    grid.NotifyCurrentCellDirty(true);
                    typeof(DataGridView).GetMethod("ProcessEnterKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { Keys.Enter });
                    list.Controls.OfType<Button>().Single(b => b.Text == "Сохранить").PerformClick();
                }))
                    MainMenu.Press<Form>(main, "tsmiPaymentsTypes", "tsmiPaymentsTypes_Click");

                Assert.True(Convert.ToInt32(MainMenu.Scalar("SELECT COUNT(*) FROM [PaymentsTypes] WHERE [Name] = N'Оплата по QR'")) == 1,
                    DialogFaults + sql.Messages.Substring(seen) + MainMenu.Faults);
            }
        }

        [Fact]
        public void DeviceManager_Opens()
        {
            using (var main = MainMenu.Open(sql))
            {
                bool opened = false;
                using (OnDialog<LormeVan.Modules.FrontOffice.FDeviceManager>(panel => opened = true))
                    MainMenu.Press<Form>(main, "tsmiDeviceManager", "tsmiDeviceManager_Click");
                Assert.True(opened, sql.Messages + MainMenu.Faults);
            }
        }

        [Fact]
        public void Books_ShowTheQuarterSumsOfTheCashBook()
        {
            using (var main = MainMenu.Open(sql))
            {
                var date = new DateTime(DateTime.Today.Year, 2, 10);
                Execute("INSERT INTO [CashBook] ([CashType], [DateDoc], [DocNumber], [Sign], [PaySum], [PayType], [Note], [ObjectID], [CreatedUserID], [CreatedDateTime], [EditedUserID], [EditedDateTime]) " +
                    "VALUES (2, @Date, 1, 1, 150.5, 1, N'', 1, 1, @Date, 1, @Date)", ("@Date", date));
                var books = Page<LormeVan.TeltaRex.Modules.KUDiR.fKUDiR>(main, "tsmiBooks", "tsmiBooks_Click");
                Field<DateTimePicker>(books, "dtpRangeMin").Value = new DateTime(date.Year, 1, 1);
                Field<DateTimePicker>(books, "dtpRangeMax").Value = new DateTime(date.Year, 12, 31);

                string thrown = "";
                try { books.GetType().GetMethod("RefreshDocks", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(books, null); }
                catch (TargetInvocationException e) { thrown = e.InnerException + sql.Messages; }

                Assert.True(thrown == "", thrown);

                Assert.Equal(150.5m.ToString("C2"), Field<Label>(books, "lbl1kv").Text);
                Assert.Equal(0m.ToString("C2"), Field<Label>(books, "lbl2kv").Text);
            }
        }

        [Fact]
        public void Tables_ListsTheHallsTables()
        {
            using (var main = MainMenu.Open(sql))
            {
                Execute("INSERT INTO [Tables] ([Code], [DisplayName], [PrintName], [Location], [Note], [GroupID], [Status]) VALUES ('1', N'Стол у окна', N'Стол 1', N'Зал', N'', 1, 1)");
                var tables = Page<FDictionary>(main, "tsmiTables", "tsmiDictionary_Click");

                Assert.Equal("Столы", tables.Controls.Find("tvDictionary", true).OfType<TreeView>().Single().Nodes[0].Text);
                Assert.Contains(tables.Controls.Find("dgwDictionary", true).OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>(),
                    r => (string)r.Cells["DisplayName"].Value == "Стол у окна");
            }
        }

        [Fact]
        public void PrintManager_ListsTheDocumentTypesAndMenus()
        {
            using (var main = MainMenu.Open(sql))
            {
                Execute("INSERT INTO [DocumentsTypes] ([Name]) VALUES (N'Договор поставки')");
                Execute("INSERT INTO [Menu] ([Name], [Note]) VALUES (N'Основное меню', N'')");
                string documents = null, menus = null;
                using (OnDialog<LormeVan.TeltaRex.FPrintManager>(manager =>
                {
                    var tree = Field<TreeView>(manager, "tvPrintManger");
                    documents = string.Join(",", tree.Nodes["tnDocuments"].Nodes.Cast<TreeNode>().Select(n => n.Text));
                    menus = string.Join(",", tree.Nodes["tnMenu"].Nodes.Cast<TreeNode>().Select(n => n.Text));
                    tree.SelectedNode = tree.Nodes["tnDocuments"].Nodes[0];
                }))
                    typeof(FMain_v2).GetMethod("TsmiServiceItem_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(main, new object[] { new Krypton.Toolkit.KryptonContextMenuItem { Tag = "tsmiPrintManager" }, EventArgs.Empty });

                Assert.True(documents == "Договор поставки", documents + sql.Messages + MainMenu.Faults);
                Assert.Equal("Основное меню", menus);
            }
        }

        [Fact]
        public void GoodWithoutName_IsNotSaved()
        {
            using (var main = MainMenu.Open(sql))
            {
                var goods = Page<FDictionary>(main, "tsmiGoods", "tsmiDictionary_Click");
                DialogResult result = DialogResult.None;
                using (OnDialog<FGoodsEdit>(card =>
                {
                    var fields = card.Controls.OfType<TableLayoutPanel>().Single().Controls.OfType<TextBox>().ToList();
                    fields[1].Text = "";
                    fields[3].Text = "4600000000017";
                    card.AcceptButton.PerformClick();
                    result = card.DialogResult;
                }))
                    MainMenu.Handler(goods, "tsbAdd_ButtonClick");

                Assert.NotEqual(DialogResult.OK, result);
                Assert.Equal(0, Convert.ToInt32(MainMenu.Scalar("SELECT COUNT(*) FROM [Goods] WHERE [Barcode] = '4600000000017'")));
                Assert.Contains("Наименование товара не указано", sql.Messages);
            }
        }

        /// <summary>
        /// A good made on the catalogue's card as draught beer in litres is taken by the tap editor's good picker
        /// (Контроль кранов, Добавить, "..."), and the tap is saved with it.
        /// </summary>
        [Fact]
        public void DraughtBeerMadeOnTheCard_IsTakenByABeerTap()
        {
            using (var main = MainMenu.Open(sql))
            {
                var goods = Page<FDictionary>(main, "tsmiGoods", "tsmiDictionary_Click");
                using (OnDialog<FGoodsEdit>(card =>
                {
                    var fields = card.Controls.OfType<TableLayoutPanel>().Single().Controls.Cast<Control>().Where(c => !(c is Label)).ToList();
                    fields[1].Text = "Пиво светлое";
                    fields[6].Text = "л";
                    fields[7].Text = LormeVan.Resources.Lang.DraftBeer;
                    card.AcceptButton.PerformClick();
                }))
                    MainMenu.Handler(goods, "tsbAdd_ButtonClick");
                int goodId = Convert.ToInt32(MainMenu.Scalar("SELECT [ID] FROM [Goods] WHERE [DisplayName] = N'Пиво светлое'"));

                string picked = null;
                using (OnDialog<FBeerTapControl>(list =>
                {
                    using (OnDialog<LormeVan.UI.Dictionaries.FormsEdit.FBeerTapEdit>(edit =>
                    {
                        using (OnDialog<FDictionary>(picker =>
                        {
                            var grid = Field<DataGridView>(picker, "dgwDictionary");
                            var row = grid.Rows.Cast<DataGridViewRow>().Single(r => goodId.Equals(r.Cells["ID"].Value));
                            grid.CurrentCell = row.Cells["DisplayName"];
                            picker.GetType().GetMethod("dgwDictionary_CellMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(picker,
                                new object[] { grid, new DataGridViewCellMouseEventArgs(0, row.Index, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)) });
                        }, modal: true))
                            MainMenu.Handler(edit, "bsaOpenGoods_Click");
                        picked = Field<Control>(edit, "ktbGood").Text;
                        MainMenu.Handler(edit, "tsbSaveApply_Click");
                    }))
                        list.Controls.OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>().First(i => i.Text == "Добавить").PerformClick();
                }))
                    MainMenu.Handler(main, "tsmiBeerTapControl_Click");

                Assert.True(picked == "Пиво светлое", picked + DialogFaults + sql.Messages + MainMenu.Faults);
                Assert.Equal(goodId, Convert.ToInt32(MainMenu.Scalar("SELECT [EquipmentID] FROM [Equipment] WHERE [TypeID] = @type", ("@type", (int)EEquipmentType.ProductionBeerTaps))));
            }
        }

        [Fact]
        public void PurchaseSupplierButton_ListsThePartners()
        {
            using (var main = MainMenu.Open(sql))
            {
                var purchase = Page<FOperations>(main, "tsmiPurchase", "tsmiOperation_Click");
                string listed = null;
                using (OnDialog<FDictionary>(list =>
                {
                    listed = string.Join(",", list.Controls.Find("dgwDictionary", true).OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>()
                        .Select(r => r.Cells["DisplayName"].Value));
                }))
                    MainMenu.Handler(purchase, "btnSelectPartner_Click");

                Assert.True(listed == (string)MainMenu.Scalar("SELECT [DisplayName] FROM [Partners] WHERE [ID] = 1"), listed + sql.Messages + MainMenu.Faults);
            }
        }

        [Fact]
        public void ExcelImport_AddsTheGoodsOfTheFile()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xlsx");
            using (var book = new XLWorkbook())
            {
                var goods = book.AddWorksheet("Товары");
                goods.Cell("A1").Value = "Код"; goods.Cell("B1").Value = "Наименование"; goods.Cell("C1").Value = "Штрихкод"; goods.Cell("D1").Value = "Цена";
                goods.Cell("A2").Value = "101"; goods.Cell("B2").Value = "Сыр Российский 200г"; goods.Cell("C2").Value = "4601111111114"; goods.Cell("D2").Value = 189.9;
                goods.Cell("A3").Value = "102"; goods.Cell("B3").Value = "Масло сливочное 82%"; goods.Cell("C3").Value = "4602222222221"; goods.Cell("D3").Value = 239;
                // The file's own "Options" sheet fills the import settings (setting text, value).
                var options = book.AddWorksheet("Options");
                string[,] settings = { { "Страница с данными", "Товары" }, { "Начальная строка", "2" }, { "Конечная строка", "3" }, { "Код", "A" }, { "Имя", "B" }, { "Штрихкод", "C" }, { "Розничная цена", "D" } };
                for (int i = 0; i < settings.GetLength(0); i++)
                {
                    options.Cell(i + 1, 1).Value = settings[i, 0];
                    options.Cell(i + 1, 2).Value = settings[i, 1];
                }
                book.SaveAs(file);
            }

            using (var main = MainMenu.Open(sql))
            {
                string page = null, sheet = null, read = null;
                // The wizard's "nothing read" warning is a MessageBox of its own, not AppLogs': answered (OK) and kept for the
                // test's message, else it would wait for a click and hang the run.
                using (AnswerMessageBoxes())
                using (OnDialog<LormeVan.TeltaRex.Modules.ImportExcel.FImportExcel>(import =>
                {
                    Field<TextBox>(import, "tbSelectFile").Text = file;
                    // "Далее": the import settings, filled from the file's "Options" sheet, in the mode offered first (adding).
                    MainMenu.Handler(import, "BtnStart_Click");
                    page = Field<TabControl>(import, "tcMain").SelectedTab.Name;
                    sheet = (string)Field<DataGridView>(import, "dgvGoods").Rows[0].Cells["colValue"].Value;
                    // "Далее": the file's rows; "Далее": the import.
                    MainMenu.Handler(import, "BtnStart_Click");
                    read = string.Join(",", LormeVan.TeltaRex.Modules.ImportExcel.FImportExcel.DTViewData.Rows.Cast<System.Data.DataRow>().Select(r => r["Код"]));
                    MainMenu.Handler(import, "BtnStart_Click");
                }))
                    MainMenu.Press<Form>(main, "tsmiImportExcel", "tsmiImportExcel_Click");

                Assert.True(page == "tpViewSettingsGoods" && sheet == "Товары", page + sheet + DialogFaults + sql.Messages + MainMenu.Faults);
                Assert.True(read == "101,102", read + DialogFaults + sql.Messages + MainMenu.Faults);
                Assert.Equal(189.9, Convert.ToDouble(MainMenu.Scalar("SELECT p.[Price] FROM [Goods] g JOIN [GoodsPrices] p ON p.[GoodID] = g.[ID] AND p.[PriceGroupID] = 2 WHERE g.[Code] = '101' AND g.[DisplayName] = N'Сыр Российский 200г' AND g.[Barcode] = '4601111111114'")), 3);
                Assert.Equal(239.0, Convert.ToDouble(MainMenu.Scalar("SELECT p.[Price] FROM [Goods] g JOIN [GoodsPrices] p ON p.[GoodID] = g.[ID] AND p.[PriceGroupID] = 2 WHERE g.[Code] = '102' AND g.[DisplayName] = N'Масло сливочное 82%' AND g.[Barcode] = '4602222222221'")), 3);
            }
        }

        /// <summary>
        /// Settings saved in the import's settings mode (Настройки: the column letters offered, the start row typed) name no data
        /// sheet; a file read with them whose "Options" sheet names none either gives the rows of its data sheet only.
        /// </summary>
        [Fact]
        public void ExcelImportWithSavedSettings_ReadsNoRowsOfTheOptionsSheet()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xlsx");
            using (var book = new XLWorkbook())
            {
                var options = book.AddWorksheet("Options");
                options.Cell("A1").Value = "Код"; options.Cell("B1").Value = "A";
                options.Cell("A2").Value = "Имя"; options.Cell("B2").Value = "C";
                var goods = book.AddWorksheet("Товары");
                goods.Cell("A1").Value = "Код"; goods.Cell("C1").Value = "Имя";
                goods.Cell("A2").Value = "201"; goods.Cell("C2").Value = "Сок яблочный 1 л";
                goods.Cell("A3").Value = "202"; goods.Cell("C3").Value = "Сок томатный 1 л";
                book.SaveAs(file);
            }

            try
            {
                using (var main = MainMenu.Open(sql))
                {
                    string read = null;
                    using (AnswerMessageBoxes())
                    using (OnDialog<LormeVan.TeltaRex.Modules.ImportExcel.FImportExcel>(import =>
                    {
                        // Настройки, "Далее" (code A, article B, name C...), the start row typed, "Далее" saves them; Настройки off.
                        MainMenu.Handler(import, "btnshgSetSettings_Click");
                        MainMenu.Handler(import, "BtnStart_Click");
                        Field<DataGridView>(import, "dgvGoods").Rows[0].Cells["colValue"].Value = "2";
                        MainMenu.Handler(import, "BtnStart_Click");
                        MainMenu.Handler(import, "btnshgSetSettings_Click");
                        // The file, "Далее": its rows, read with the saved settings.
                        Field<TextBox>(import, "tbSelectFile").Text = file;
                        MainMenu.Handler(import, "BtnStart_Click");
                        read = string.Join(",", LormeVan.TeltaRex.Modules.ImportExcel.FImportExcel.DTViewData.Rows.Cast<System.Data.DataRow>().Select(r => r["Код"]));
                    }))
                        MainMenu.Press<Form>(main, "tsmiImportExcel", "tsmiImportExcel_Click");

                    Assert.True(read == "201,202", read + DialogFaults + sql.Messages + MainMenu.Faults);
                }
            }
            // The saved settings are kept in the data folder, which every test shares.
            finally { File.Delete(Paths.GetPathSerialization + "FImportExcel.ClassSettings.json"); }
        }

        /// <summary>Answers (OK) every MessageBox of its own that opens while the timer runs, keeping its text in DialogFaults.</summary>
        private static Timer AnswerMessageBoxes()
        {
            var boxes = new Timer { Interval = 50 };
            boxes.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList().ForEach(box =>
            {
                DialogFaults.AppendLine(box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box) as string);
                box.Close();
            });
            boxes.Start();
            return boxes;
        }

        /// <summary>A partner of the Excel file gets the price group that its "Ценовая группа" column names by ID.</summary>
        [Fact]
        public void ExcelImport_PartnerTakesThePriceGroupOfTheFile()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xlsx");
            using (var main = MainMenu.Open(sql))
            {
                Execute("INSERT INTO [PricesGroups] ([Name]) VALUES (N'Оптовая цена')");
                int wholesale = Convert.ToInt32(MainMenu.Scalar("SELECT MAX([ID]) FROM [PricesGroups]"));
                using (var book = new XLWorkbook())
                {
                    var partners = book.AddWorksheet("Партнеры");
                    partners.Cell("A1").Value = "Код"; partners.Cell("B1").Value = "Имя"; partners.Cell("C1").Value = "Ценовая группа";
                    partners.Cell("A2").Value = "П-501"; partners.Cell("B2").Value = "ООО Оптовик"; partners.Cell("C2").Value = wholesale;
                    var options = book.AddWorksheet("Options");
                    string[,] settings = { { "Страница с данными", "Партнеры" }, { "Начальная строка", "2" }, { "Конечная строка", "2" }, { "Код", "A" }, { "Имя", "B" }, { "Ценовая группа", "C" } };
                    for (int i = 0; i < settings.GetLength(0); i++)
                    {
                        options.Cell(i + 1, 1).Value = settings[i, 0];
                        options.Cell(i + 1, 2).Value = settings[i, 1];
                    }
                    book.SaveAs(file);
                }

                string read = null;
                // The wizard's own MessageBox ("nothing read") answered and kept for the message, as in the goods import above.
                using (AnswerMessageBoxes())
                using (OnDialog<LormeVan.TeltaRex.Modules.ImportExcel.FImportExcel>(import =>
                {
                    // "Партнеры", the file, "Далее" (the settings from its "Options" sheet), "Далее" (its rows), "Далее" (the import).
                    Field<RadioButton>(import, "rbPartners").Checked = true;
                    Field<TextBox>(import, "tbSelectFile").Text = file;
                    MainMenu.Handler(import, "BtnStart_Click");
                    MainMenu.Handler(import, "BtnStart_Click");
                    read = string.Join(",", LormeVan.TeltaRex.Modules.ImportExcel.FImportExcel.DTViewData.Rows.Cast<System.Data.DataRow>().Select(r => r["Ценовая группа"]));
                    MainMenu.Handler(import, "BtnStart_Click");
                }))
                    MainMenu.Press<Form>(main, "tsmiImportExcel", "tsmiImportExcel_Click");

                Assert.True(read == wholesale.ToString(), read + DialogFaults + sql.Messages + MainMenu.Faults);
                object priceGroup = MainMenu.Scalar("SELECT [PriceGroupID] FROM [Partners] WHERE [Code] = N'П-501' AND [DisplayName] = N'ООО Оптовик'");
                Assert.True(priceGroup != null && Convert.ToInt32(priceGroup) == wholesale, $"{priceGroup}" + DialogFaults + sql.Messages + MainMenu.Faults);
            }
        }
    }
}
