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
    /// the 1C export writes the goods file.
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
    }
}
