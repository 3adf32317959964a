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
