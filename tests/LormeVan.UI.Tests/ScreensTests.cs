using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using LormeVan.BusinesLogic;
using LormeVan.TeltaRex.Modules.Export1C_Renridex;
using LormeVan.Tests;
using LormeVan.UI.Dictionaries;
using LormeVan.UI.Dictionaries.FormsEdit;
using Xunit;

namespace LormeVan.UI.Tests
{
    /// <summary>
    /// Screens that nothing opens yet open on a new database behind the main window (InitializeComponent and Load run);
    /// the 1C export writes the goods file, and its import takes in a partner and a payment.
    /// </summary>
    [Collection("SqlServer")]
    public class ScreensTests
    {
        private readonly SqlServerFixture sql;

        public ScreensTests(SqlServerFixture sql) => this.sql = sql;

        private static T Field<T>(object form, string name) =>
            (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

        private static void Opens(Form form)
        {
            using (form)
            {
                form.Show();
                Application.DoEvents();
                Assert.True(form.Visible, form.GetType().Name + MainMenu.Faults);
            }
        }

        [Fact]
        public void ScreensNothingCallsOpenOnANewDatabase()
        {
            using (var main = MainMenu.Open(sql))
            {
                Opens(new FAlcohoEdit(new GoodAlcohol(), new Good_v3()));

                var car = new PartnerProperty { Code = "A123BC", Name = "{\"Brand\":\"Lada\",\"Year\":2015,\"Mileage\":1000}" };
                var edit = new FPartnerPropertyAutoEdit(car);
                Assert.Equal("Lada", edit.Controls.Find("ktbBrand", true)[0].Text);
                Opens(edit);

                var grid = new DataGridView();
                grid.Columns.Add("Code", "Код");
                grid.Columns.Add("ID", "ID");
                var options = new FFilterOptions(ECodeDataType.Goods, grid.Columns, 0);
                // ID is never offered for search
                Assert.Equal(new[] { "Code" }, Field<DataGridView>(options, "dgvColumns").Rows.Cast<DataGridViewRow>().Select(r => ((ZalvaLio.Models.ItemAdv)r.DataBoundItem).ID));
                Opens(options);

                Opens(new fExport1CRenridex(CurrentSettings_v2.dsGlobalData));

                // An incoming UPD: its supplier and two lines are shown for matching
                var upd = new System.Xml.XmlDocument();
                upd.LoadXml("<Файл ИдФайл=\"ON_NSCHFDOPPR_1\"><Документ><СвСчФакт НомерСчФ=\"57\" ДатаСчФ=\"01.12.2026\">" +
                    "<СвПрод><ИдСв><СвЮЛУч НаимОрг=\"ООО Молокозавод\" ИННЮЛ=\"7700000000\" КПП=\"770001001\"/></ИдСв><Адрес><АдрИнф КодСтр=\"643\" АдрТекст=\"Москва\"/></Адрес></СвПрод>" +
                    "</СвСчФакт><ТаблСчФакт><СведТов НомСтр=\"1\" НаимТов=\"Молоко\" КолТов=\"10\" НалСт=\"10%\" СтТовУчНал=\"550\"><ДопСведТов НаимЕдИзм=\"шт\"/></СведТов>" +
                    "<СведТов НомСтр=\"2\" НаимТов=\"Кефир\" КолТов=\"5\" НалСт=\"20%\" СтТовУчНал=\"300\"><ДопСведТов НаимЕдИзм=\"шт\"/></СведТов>" +
                    "<ВсегоОпл СтТовУчНалВсего=\"850\"><СумНалВсего><СумНал>100</СумНал></СумНалВсего></ВсегоОпл></ТаблСчФакт></Документ></Файл>");
                var open = new fOpenXML(upd, "ON_NSCHFDOPPR", CurrentSettings_v2.dsGlobalData, 1, "", main, "Магазин", 0, 1, "");
                open.Show();
                Application.DoEvents();
                var lines = Field<DataGridView>(open, "dgvGoods").Rows.Cast<DataGridViewRow>().Select(r => $"{r.Cells["GoodName"].Value}:{r.Cells["VATValue"].Value}:{r.Cells["PriceIn"].Value:0}");
                Assert.True(lines.Count() == 2, sql.Messages + MainMenu.Faults);
                Assert.Equal(new[] { "Молоко:10%:55", "Кефир:20%:60" }, lines);
                Assert.Equal("Поставщик: ООО Молокозавод", Field<Label>(open, "lblNameSupl").Text);
                Opens(open);
                main.Close();
            }
        }

        /// <summary>
        /// A goods group whose button font was saved where the culture's list separator is a comma (the group window writes
        /// the font dialog's choice as "Name, 12pt", with no ';') opens again for editing with that font.
        /// </summary>
        [Fact]
        public void GoodsGroupWithACommaSeparatedFont_Opens()
        {
            float? size = null;
            string font;
            using (var main = MainMenu.Open(sql))
            {
                var goods = MainMenu.Press<FDictionary>(main, "tsmiGoods", "tsmiDictionary_Click");
                Assert.True(goods != null, sql.Messages + MainMenu.Faults);
                // The group's "Свойства": "Изменить шрифт кнопки" picks size 12 in the font dialog, and the group is saved.
                using (MainMenu.OnDialog<FGoodsGroupEdit>(edit =>
                {
                    using (MainMenu.OnDialog<Form>(fonts =>
                    {
                        fonts.Controls.OfType<ListBox>().Single(list => list.Items.Contains("12")).SelectedItem = "12";
                        ((Button)fonts.AcceptButton).PerformClick();
                    }, MainMenu.Faults, modal: true, which: f => !(f is FGoodsGroupEdit)))
                        MainMenu.Handler(edit, "tsmiChangeFontButton_Click");
                    edit.Controls.Find("btnSave", true).OfType<Button>().Single().PerformClick();
                }, MainMenu.Faults, modal: true))
                    MainMenu.Handler(goods, "tsmiProperiesGroup_Click");
                // FontConverter writes the font with the culture's list separator, here a comma: "DejaVu Sans, 12pt".
                font = MainMenu.Scalar("SELECT [Font] FROM [GoodsGroups] WHERE [ID] = @ID",
                    ("@ID", goods.Controls.Find("tvDictionary", true).OfType<TreeView>().Single().SelectedNode.Tag)) as string;

                using (MainMenu.OnDialog<FGoodsGroupEdit>(edit => size = edit.Controls.Find("btnGroupColorButton", true).Single().Font.Size, MainMenu.Faults, modal: true))
                    MainMenu.Handler(goods, "tsmiProperiesGroup_Click");
                main.Close();
            }

            Assert.DoesNotContain(";", font);
            Assert.True(size == 12f, font + " " + size + sql.Messages + MainMenu.Faults);
        }

        [Fact]
        public void Export1C_WritesTheGoodsFile()
        {
            string folder = Path.Combine(Path.GetTempPath(), "export1c-" + Guid.NewGuid().ToString("N"));
            using (var main = MainMenu.Open(sql))
            {
                foreach (var (code, name) in new[] { ("101", "Хлеб"), ("102", "Молоко") })
                {
                    var good = new Good_v2 { Code = code, DisplayName = name, PrintName = name, VatGroupID = 1, Status = 1, PriceOut = 50 };
                    good.GoodProperty = new GoodProperty(good, good.Properties);
                    Assert.NotNull(good.AddGood(true));
                }

                using (var export = new fExport1CRenridex(CurrentSettings_v2.dsGlobalData))
                {
                    export.Show();
                    Field<TextBox>(export, "tbPathOut").Text = folder;
                    Field<TextBox>(export, "tbPathNotFiscal").Text = folder;
                    Field<CheckBox>(export, "chbGoods").Checked = true;
                    foreach (var other in new[] { "chbOperations", "chbPayments", "chbPartners", "chbNotFiscal" })
                        Field<CheckBox>(export, other).Checked = false;
                    export.GetType().GetMethod("btnStart_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(export, new object[] { export, EventArgs.Empty });
                }
                main.Close();
            }

            Goods2 goods;
            using (var reader = File.OpenRead(Path.Combine(folder, "goods.xml")))
                goods = (Goods2)new XmlSerializer(typeof(Goods2)).Deserialize(reader);
            Assert.Equal(new[] { "101:Хлеб:50", "102:Молоко:50" },
                goods.good.Where(g => g.Code.StartsWith("10")).OrderBy(g => g.Code).Select(g => $"{g.Code}:{g.Name}:{g.PriceOut2:0}"));
            Assert.Contains("Экспортировано 2 товаров", sql.Messages);
        }

        [Fact]
        public void Export1C_NonFiscalSalesOfTheChosenObject_AreDeleted_TheOtherObjectsReceiptStays()
        {
            string folder = Path.Combine(Path.GetTempPath(), "export1c-" + Guid.NewGuid().ToString("N"));
            var date = new DateTime(2024, 3, 5, 12, 0, 0);
            using (var main = MainMenu.Open(sql))
            {
                MainMenu.Scalar("EXEC [dbo].[sp_AddNewObject] '2', N'Магазин 2', N'Магазин 2', '', '', '', 'М02', '', 1, 1, 2, 1");
                int goodId = Convert.ToInt32(MainMenu.Scalar("EXEC [dbo].[sp_AddNewGood] '101', N'Хлеб', N'Хлеб', '', '4600000000001', N'шт', '', 1.0, 0, 1, 1, '', 1, 1"));
                // A sale without a fiscal receipt (a type-2 receipt) on each object.
                foreach (var (docNumber, objectId) in new[] { (11, 1), (12, 2) })
                {
                    MainMenu.Scalar("INSERT INTO [Operations] ([OperType], [ParentDoc], [DocPrefix], [DocNumber], [PartnerID], [GoodID], [AttributeID], [ObjectID], [Quantity], [Sign], " +
                        "[PriceIn], [PriceOut], [PriceOutNotEdit], [Discount], [VatIn], [VatOut], [RoundSum], [CurrencyID], [CurrencyValue], [CreatedUserID], [CreatedDateTime], " +
                        "[EditedUserID], [EditedDateTime], [EmployeeID], [DocInNote], [DocInDate], [Note], [MachineName], [Status]) " +
                        "VALUES (2, '', '', @DocNumber, 1, @GoodID, 0, @ObjectID, 1, -1, 40, 50, 50, 0, 48, 60, 0, 1, 1, 1, @Date, 1, @Date, 0, '', @Date, '', 'POS1', 1)",
                        ("@DocNumber", docNumber), ("@GoodID", goodId), ("@ObjectID", objectId), ("@Date", date));
                    MainMenu.Scalar("INSERT INTO [Receipts] ([OperType], [DocNumber], [ReceiptNumber], [ReceiptType], [ECR], [TotalSum], [CreatedDateTime], [CreatedUserID], [Note], [MachineName]) " +
                        "VALUES (2, @DocNumber, 1, 2, '', 50, @Date, 1, '', 'POS1')", ("@DocNumber", docNumber), ("@Date", date));
                }

                using (var export = new fExport1CRenridex(CurrentSettings_v2.dsGlobalData))
                {
                    export.Show();
                    Field<DateTimePicker>(export, "dtpStart").Value = date.Date;
                    Field<DateTimePicker>(export, "dtpEnd").Value = date.Date;
                    Field<TextBox>(export, "tbPathOut").Text = folder;
                    Field<TextBox>(export, "tbPathNotFiscal").Text = folder;
                    Field<CheckBox>(export, "chbGoods").Checked = true;
                    Field<CheckBox>(export, "chbNotFiscal").Checked = true;
                    foreach (var other in new[] { "chbOperations", "chbPayments", "chbPartners" })
                        Field<CheckBox>(export, other).Checked = false;
                    // Объект: the first object picked from the list that "..." opens (a double-click on its row).
                    using (MainMenu.OnDialog<FDictionary>(list =>
                    {
                        var grid = list.Controls.Find("dgwDictionary", true).OfType<DataGridView>().Single();
                        grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => (int)r.Cells["ID"].Value == 1).Cells["DisplayName"];
                        typeof(FDictionary).GetMethod("dgwDictionary_CellMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                            .Invoke(list, new object[] { grid, new DataGridViewCellMouseEventArgs(0, grid.CurrentCell.RowIndex, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)) });
                    }, MainMenu.Faults, modal: true))
                        MainMenu.Handler(export, "btnObjects_Click");
                    Assert.Equal("1", Field<string>(export, "ObjectsID"));
                    MainMenu.Handler(export, "btnStart_Click");
                }
                main.Close();
            }

            Assert.Single(Directory.GetFiles(folder, "*.xlsx", SearchOption.AllDirectories));
            // The chosen object's non-fiscal sale is gone with its receipt; the other object's sale keeps its receipt.
            Assert.Equal(0, Convert.ToInt32(MainMenu.Scalar("SELECT COUNT(*) FROM [Operations] WHERE [DocNumber] = 11")));
            Assert.Equal(0, Convert.ToInt32(MainMenu.Scalar("SELECT COUNT(*) FROM [Receipts] WHERE [DocNumber] = 11")));
            Assert.Equal(1, Convert.ToInt32(MainMenu.Scalar("SELECT COUNT(*) FROM [Operations] WHERE [DocNumber] = 12")));
            Assert.True(Convert.ToInt32(MainMenu.Scalar("SELECT COUNT(*) FROM [Receipts] WHERE [DocNumber] = 12")) == 1, sql.Messages + MainMenu.Faults);
        }

        /// <summary>
        /// A partner of the 1C file whose address elements are left out (it has no address) is imported with an empty
        /// address.
        /// </summary>
        [Fact]
        public void Import1C_AddsAPartnerWithoutAnAddress()
        {
            string folder = Path.Combine(Path.GetTempPath(), "import1c-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var partner = new Partner
            {
                Code = "П-7", DisplayName = "ИП Смирнов", PrintName = "ИП Смирнов", IdentityNumber = "", TaxNumber = "", RegistrationNumber = "",
                UniqueCode = "", ResponsiblePerson = "", Director = "", Accountant = "", Phone = "", Email = "", CardNumber = "", BankName = "",
                BankCode = "", BankSWIFT = "", BankAccount = "", BankAccount2 = "", ClassifierCode = "", PublicCode = "", Note = "",
                TypeID = 1, PriceGroupID = 2, Birthday = new DateTime(1990, 1, 1), Status = 1, Group = new PartnerGroup { Code = "1", Name = "Партнеры" }
            };
            using (var writer = File.Create(Path.Combine(folder, "Partners.xml")))
                new XmlSerializer(typeof(Partners)).Serialize(writer, new Partners { Partner = new System.Collections.Generic.List<Partner> { partner } });

            using (var main = MainMenu.Open(sql))
            {
                using (var import = new fExport1CRenridex(CurrentSettings_v2.dsGlobalData))
                {
                    import.Show();
                    Field<TextBox>(import, "tbPathIn").Text = folder;
                    Field<ComboBox>(import, "cbSettImport").SelectedIndex = 0;
                    import.GetType().GetMethod("btnStartImport_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(import, new object[] { import, EventArgs.Empty });
                }
                main.Close();
            }

            var address = MainMenu.Scalar("SELECT [Address] FROM [Partners] WHERE [Code] = @Code AND [DisplayName] = @Name", ("@Code", "П-7"), ("@Name", "ИП Смирнов"));
            Assert.True("" == address as string, sql.Messages + MainMenu.Faults);
        }

        /// <summary>
        /// A payment of the 1C files, from a partner of the same files, at the object and by the user of this database (both
        /// code 1), is imported.
        /// </summary>
        [Fact]
        public void Import1C_AddsAPaymentOfThePartnerAtTheObjectByTheUser()
        {
            string folder = Path.Combine(Path.GetTempPath(), "import1c-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var partner = new Partner
            {
                Code = "П-8", DisplayName = "ИП Кузнецов", PrintName = "ИП Кузнецов", Address = "", AddressBusiness = "", IdentityNumber = "", TaxNumber = "",
                RegistrationNumber = "", UniqueCode = "", ResponsiblePerson = "", Director = "", Accountant = "", Phone = "", Email = "", CardNumber = "",
                BankName = "", BankCode = "", BankSWIFT = "", BankAccount = "", BankAccount2 = "", ClassifierCode = "", PublicCode = "", Note = "",
                TypeID = 1, PriceGroupID = 2, Birthday = new DateTime(1990, 1, 1), Status = 1, Group = new PartnerGroup { Code = "1", Name = "Партнеры" }
            };
            using (var writer = File.Create(Path.Combine(folder, "Partners.xml")))
                new XmlSerializer(typeof(Partners)).Serialize(writer, new Partners { Partner = new System.Collections.Generic.List<Partner> { partner } });
            var payment = new Payment
            {
                OperType = 2, Acct = "15", Partner_Code = "П-8", qtty = 250, Sign = 1, Date = "03.03.2024", User_Code = "1", Object_Code = "1", Type = 1, TransactionNumber = ""
            };
            using (var writer = File.Create(Path.Combine(folder, "payments.xml")))
                new XmlSerializer(typeof(LormeVan.TeltaRex.Modules.Export1C_Renridex.Payments)).Serialize(writer, new LormeVan.TeltaRex.Modules.Export1C_Renridex.Payments { Payment = new System.Collections.Generic.List<Payment> { payment } });

            using (var main = MainMenu.Open(sql))
            {
                using (var import = new fExport1CRenridex(CurrentSettings_v2.dsGlobalData))
                {
                    import.Show();
                    Field<TextBox>(import, "tbPathIn").Text = folder;
                    Field<ComboBox>(import, "cbSettImport").SelectedIndex = 0;
                    MainMenu.Handler(import, "btnStartImport_Click");
                }
                main.Close();
            }

            var paid = MainMenu.Scalar("SELECT SUM(y.[PaySum]) FROM [Payments] y JOIN [Partners] p ON p.[ID] = y.[PartnerID] WHERE y.[DocNumber] = 15 AND y.[ObjectID] = 1 AND p.[Code] = @Code", ("@Code", "П-8"));
            Assert.True(paid is double sum && sum == 250, paid + sql.Messages + MainMenu.Faults);
        }
    }
}
