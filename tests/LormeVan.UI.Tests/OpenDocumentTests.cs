using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Krypton.Ribbon;
using Krypton.Toolkit;
using LormeVan.BusinesLogic;
using LormeVan.Tests;
using LormeVan.UI.Reports;
using Xunit;

namespace LormeVan.UI.Tests
{
    /// <summary>
    /// A purchase saved in FOperations, opened again from a report row of its document ("Открыть операцию" of the report
    /// preview): a new FOperations page with the saved lines and sums.
    /// </summary>
    [Collection("SqlServer")]
    public class OpenDocumentTests
    {
        private readonly SqlServerFixture sql;

        public OpenDocumentTests(SqlServerFixture sql) => this.sql = sql;

        [Fact]
        public void SavedPurchase_OpenedFromAReportRow_ShowsItsLinesAndSums()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory + "Reports";
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Documents.json"), Newtonsoft.Json.JsonConvert.SerializeObject(new TemplateReport
            {
                Name = "Документы",
                Group = "Продажи",
                Template = new List<Template> { new Template { QueryName = "Документы", Filters = new List<TemplateFilters>(),
                    SQL = "SELECT [OperType], [DocPrefix], [DocNumber], [ObjectID], [MachineName], SUM([Quantity] * [PriceIn]) AS [Total] FROM [Operations] GROUP BY [OperType], [DocPrefix], [DocNumber], [ObjectID], [MachineName]" } },
            }));

            using (var main = MainMenu.Open(sql))
            {
                Assert.True(new Partner_v3 { Code = "1", DisplayName = "ООО Молокозавод", PrintName = "ООО Молокозавод" }.Add());
                var good = new Good_v2 { Code = "1", DisplayName = "Молоко 1л", PrintName = "Молоко 1л", Barcode = "4600000000015", VatGroupID = 1, Status = 1, PriceIn = 55 };
                good.GoodProperty = new GoodProperty(good, good.Properties);
                Assert.NotNull(good.AddGood(true));
                TeltaRexData.LoadGoods();

                // The purchase as OperationTests makes it: supplier, the good by its barcode, 3 pieces (its purchase price 55), saved.
                var purchase = MainMenu.Press<FOperations>(main, "tsmiPurchase", "tsmiOperation_Click");
                MainMenu.PickPartner(purchase, "ООО Молокозавод");
                Assert.True((bool)typeof(FOperations).GetMethod("SearchGood_v2", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(purchase, new object[] { "4600000000015", null, false }), sql.Messages + MainMenu.Faults);
                var line = (Operation)Field<FOperations, BindingSource>(purchase, "bsCurrentOperation").Current;
                line.Quantity = 3;
                Field<FOperations, ButtonSpecAny>(purchase, "bshgReceiptEmailSMS").Checked = ButtonCheckState.Unchecked;
                using (Close<FPay>())
                using (Close<Form>(Resources.Lang.СоздатьНаОсновании + "?"))
                    MainMenu.Handler(purchase, "tsbSaveApply_Click");
                Application.DoEvents();

                // The report's row of that document, "Открыть операцию" in its context menu.
                var group = Field<FMain_v2, KryptonRibbonGroup>(main, "krgReportsOther");
                var item = group.Items.OfType<KryptonRibbonGroupTriple>().SelectMany(t => t.Items.OfType<KryptonRibbonGroupButton>())
                    .SelectMany(b => ((KryptonContextMenuItems)b.KryptonContextMenu.Items[0]).Items.OfType<KryptonContextMenuItem>())
                    .Single(i => (string)i.Tag == "Documents.json");
                typeof(FMain_v2).GetMethod("Report_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, new object[] { item, EventArgs.Empty });
                var preview = Application.OpenForms.OfType<FReportPreview_v2>().Single();
                MainMenu.Handler(preview, "btnApply_Click");
                Assert.Equal(1, preview.dsReport.Tables["Report"].Rows.Count);
                MainMenu.Handler(preview, "tsmiOpenOperation_Click");
                Application.DoEvents();

                var opened = Application.OpenForms.OfType<FOperations>().SingleOrDefault(f => f != purchase && f.Visible);
                Assert.True(opened != null, sql.Messages + MainMenu.Faults);
                var lines = Field<FOperations, BindingSource>(opened, "bsCurrentOperation").Cast<Operation>().ToList();
                Assert.Equal(new[] { "Молоко 1л|3|55" }, lines.Select(o => $"{o.Good.DisplayName}|{o.Quantity:0.##}|{o.PriceIn:0.##}"));
                Assert.Equal("ООО Молокозавод", Field<FOperations, Control>(opened, "ktbPartner").Text);
                Assert.Contains("165", Field<FOperations, Label>(opened, "lblTotal").Text);
                Assert.Equal("", MainMenu.Faults.ToString());
            }
        }

        /// <summary>Presses OK on the dialog of type T as soon as it opens (closing it if OK left it open), or closes the window with the caption given.</summary>
        private static Timer Close<T>(string caption = null) where T : Form
        {
            var timer = new Timer { Interval = 50 };
            bool pressed = false;
            timer.Tick += (s, e) =>
            {
                var window = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (caption == null || f.Text == caption));
                if (window == null) return;
                if (caption != null || pressed) { timer.Stop(); window.Close(); return; }
                pressed = true;
                ((Button)window.AcceptButton).PerformClick();
            };
            timer.Start();
            return timer;
        }

        private static TValue Field<TForm, TValue>(TForm form, string name)
            => (TValue)typeof(TForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
    }
}
