using System;
using System.Data;
using System.Data.SqlClient;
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

namespace LormeVan.Main.Tests
{
    /// <summary>
    /// A template report (Reports\*.json beside the program) run from the reports tab of the main window.
    /// </summary>
    [Collection("SqlServer")]
    public class ReportTests
    {
        private readonly SqlServerFixture sql;

        public ReportTests(SqlServerFixture sql)
        {
            this.sql = sql;
        }

        /// <summary>Puts a one-query template into the program's Reports folder, where the main window and the report manager read them.</summary>
        private static void WriteTemplate(string file, string name, string query, params TemplateFilters[] filters)
        {
            // The folder as the program names it (base directory + "Reports\\"; under the test host the base directory has no closing slash).
            // It is not made here: this project's build makes it, after LormeVan's MakeReportsFolder (see the .csproj).
            string folder = AppDomain.CurrentDomain.BaseDirectory + "Reports";
            var template = new TemplateReport
            {
                Name = name,
                Group = "Продажи",
                Template = new System.Collections.Generic.List<Template> { new Template { QueryName = name, SQL = query, Filters = new System.Collections.Generic.List<TemplateFilters>(filters) } },
            };
            File.WriteAllText(Path.Combine(folder, file), Newtonsoft.Json.JsonConvert.SerializeObject(template));
        }

        /// <summary>A posted sale of 3 pieces at 10.00, document 7 unless another number (and note, and partner) is given.</summary>
        private static void PostSale(int docNumber = 7, string note = "", int partnerId = 1)
        {
            using (var connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
            using (var command = new SqlCommand(
                "INSERT INTO [Operations] ([OperType], [DocPrefix], [DocNumber], [PartnerID], [GoodID], [AttributeID], [ObjectID], [Quantity], [Sign], " +
                "[PriceIn], [PriceOut], [PriceOutNotEdit], [Discount], [VatIn], [VatOut], [RoundSum], [CurrencyID], [CurrencyValue], [CreatedUserID], " +
                "[CreatedDateTime], [EditedUserID], [EditedDateTime], [EmployeeID], [DocInNote], [DocInDate], [Note], [MachineName], [Status], [Total]) " +
                "VALUES (2, '', @DocNumber, @PartnerID, 1, 0, 1, 3, -1, 0, 10, 10, 0, 0, 0, 0, 1, 1, 1, @Date, 1, @Date, 1, '', @Date, @Note, '', 1, 30)", connection))
            {
                command.Parameters.AddWithValue("@DocNumber", docNumber);
                command.Parameters.AddWithValue("@Note", note);
                command.Parameters.AddWithValue("@PartnerID", partnerId);
                command.Parameters.AddWithValue("@Date", DateTime.Now);
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        private static void Invoke(object form, string handler, object sender)
            => form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new[] { sender, EventArgs.Empty });

        /// <summary>The report's item in the drop-down of its group button on the reports tab.</summary>
        private static KryptonContextMenuItem ReportItem(FMain_v2 form, string file)
        {
            var group = (KryptonRibbonGroup)typeof(FMain_v2).GetField("krgReportsOther", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            return group.Items.OfType<KryptonRibbonGroupTriple>().SelectMany(t => t.Items.OfType<KryptonRibbonGroupButton>())
                .SelectMany(b => ((KryptonContextMenuItems)b.KryptonContextMenu.Items[0]).Items.OfType<KryptonContextMenuItem>())
                .Single(i => (string)i.Tag == file);
        }

        [Fact]
        public void Report_FromTheReportsTab_ShowsAndPrintsTheRowsOfItsQuery()
        {
            WriteTemplate("SalesByDocument.json", "Продажи по документам",
                "SELECT [DocNumber], [Quantity], [PriceOut] FROM [Operations] WHERE [OperType] = 2");
            MainWindowTests.StartProgram(sql);
            PostSale();

            using (var form = new FMain_v2())
            {
                form.Show();
                string thrown = MainWindowTests.ThrownWhile(() => Invoke(form, "Report_Click", ReportItem(form, "SalesByDocument.json")));
                Assert.True(thrown == "", thrown);
                var preview = MainWindowTests.Find<FReportPreview_v2>(form);
                int seen = sql.Messages.Length;

                Invoke(preview, "btnApply_Click", null);

                Assert.DoesNotContain("Не удается сформировать отчёт", sql.Messages.Substring(seen));

                DataRow row = preview.dsReport.Tables["Report"].Rows.Cast<DataRow>().Single();
                Assert.Equal(7, Convert.ToInt32(row["DocNumber"]));
                Assert.Equal(3m, Convert.ToDecimal(row["Quantity"]));
                Assert.Equal(1, MainWindowTests.Find<DataGridView>(preview).Rows.Count);

                // Печать → Таблица: the print form's page, in a window of its own, lists the rows.
                string page = null;
                using (var timer = new Timer { Interval = 50 })
                {
                    timer.Tick += (s, e) =>
                    {
                        var window = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
                        if (window == null) return;
                        timer.Stop();
                        page = MainWindowTests.Find<TextBox>(window).Text;
                        window.Close();
                    };
                    timer.Start();
                    Invoke(preview, "tsmiTablePrint_Click", null);
                }
                Assert.Contains("7\t3", page);
                form.Close();
            }
        }

        /// <summary>Отчёты → Менеджер Отчётов opens on the Reports folder as the build leaves it, and lists the template put there.</summary>
        [Fact]
        public void ReportManager_ListsTheTemplatePutIntoTheReportsFolder()
        {
            WriteTemplate("SalesList.json", "Список продаж", "SELECT [DocNumber] FROM [Operations] WHERE [OperType] = 2");
            MainWindowTests.StartProgram(sql);

            using (var form = new FMain_v2())
            {
                form.Show();
                object button = typeof(FMain_v2).GetField("tsmiReportManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                string thrown = MainWindowTests.ThrownWhile(() => Invoke(form, "tsmiReportManager_Click", button));
                Assert.True(thrown == "", thrown);

                var tree = MainWindowTests.Find<TreeView>(MainWindowTests.Find<FReportManager_v2>(form));
                Assert.Contains(tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Продажи").Nodes.Cast<TreeNode>(), n => (string)n.Tag == "SalesList.json");
                form.Close();
            }
        }

        /// <summary>An empty file among the templates (a copy broken off) leaves the other reports on the reports tab and in Менеджер Отчётов.</summary>
        [Fact]
        public void Report_BesideAnEmptyTemplateFile_IsStillListed()
        {
            WriteTemplate("SalesShort.json", "Продажи кратко", "SELECT [DocNumber] FROM [Operations] WHERE [OperType] = 2");
            string empty = Path.Combine(AppDomain.CurrentDomain.BaseDirectory + "Reports", "Empty.json");
            File.WriteAllText(empty, "");
            try
            {
                MainWindowTests.StartProgram(sql);
                using (var form = new FMain_v2())
                {
                    form.Show();
                    Assert.Equal("Продажи кратко", ReportItem(form, "SalesShort.json").Text);

                    object button = typeof(FMain_v2).GetField("tsmiReportManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    string thrown = MainWindowTests.ThrownWhile(() => Invoke(form, "tsmiReportManager_Click", button));
                    Assert.True(thrown == "", thrown);
                    var tree = MainWindowTests.Find<TreeView>(MainWindowTests.Find<FReportManager_v2>(form));
                    Assert.Contains(tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Продажи").Nodes.Cast<TreeNode>(), n => (string)n.Tag == "SalesShort.json");
                    form.Close();
                }
            }
            finally
            {
                File.Delete(empty);
            }
        }

        /// <summary>The sales' document numbers that the report window shows after Сформировать.</summary>
        private static int[] Apply(FReportPreview_v2 preview)
        {
            Invoke(preview, "btnApply_Click", null);
            return preview.dsReport.Tables["Report"].Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["DocNumber"])).ToArray();
        }

        /// <summary>A text typed into the report's text filter box leaves only the sales whose note holds it.</summary>
        [Fact]
        public void Report_WithATextFilter_ShowsOnlyTheRowsHoldingTheTypedText()
        {
            WriteTemplate("SalesByNote.json", "Продажи по примечанию", "SELECT [DocNumber] FROM [Operations] WHERE [OperType] = 2 @Note ORDER BY [DocNumber]",
                new TemplateFilters { Name = "Note", Caption = "Примечание", Type = (int)EFilterType.SimpleText, Value = "AND [Note] LIKE '%@Note%'" });
            MainWindowTests.StartProgram(sql);
            PostSale(7, "самовывоз");
            PostSale(8, "доставка курьером");

            using (var preview = new FReportPreview_v2("SalesByNote.json", null))
            {
                preview.Show();
                preview.Controls.Find("Note", true).OfType<KryptonTextBox>().Single().Text = "доставка";

                Assert.Equal(new[] { 8 }, Apply(preview));
            }
        }

        /// <summary>
        /// A partner picked with the partner filter's button (double-clicked in the partners list) stays in the query after the
        /// report type is switched to another query and back: the box shows the partner and Сформировать shows only its sales.
        /// </summary>
        [Fact]
        public void Report_WithAPartnerFilter_KeepsThePickedPartnerAfterSwitchingTheReportTypeAndBack()
        {
            MainWindowTests.StartProgram(sql);
            var partner = new Partner_v3 { Code = "2", DisplayName = "ООО Молокозавод", PrintName = "ООО Молокозавод" };
            Assert.True(partner.Add());
            PostSale(7);
            PostSale(8, "", partner.ID);
            var template = new TemplateReport
            {
                Name = "Продажи по партнёрам",
                Group = "Продажи",
                Template = new System.Collections.Generic.List<Template>
                {
                    new Template { QueryName = "По партнёру", SQL = "SELECT [DocNumber] FROM [Operations] WHERE [OperType] = 2 @Partner ORDER BY [DocNumber]",
                        Filters = new System.Collections.Generic.List<TemplateFilters> { new TemplateFilters { Name = "Partner", Caption = "Партнёр", Type = (int)EFilterType.Partner, Value = "AND [PartnerID] IN (@Partner)" } } },
                    new Template { QueryName = "Все продажи", SQL = "SELECT [DocNumber] FROM [Operations] WHERE [OperType] = 2", Filters = new System.Collections.Generic.List<TemplateFilters>() },
                },
            };
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory + "Reports", "SalesByPartner.json"), Newtonsoft.Json.JsonConvert.SerializeObject(template));

            using (var preview = new FReportPreview_v2("SalesByPartner.json", null))
            {
                preview.Show();
                var box = preview.Controls.Find("Partner", true).OfType<KryptonTextBox>().Single();
                using (EdoConnectorTests.When<UI.FDictionary>(list =>
                {
                    var grid = (DataGridView)list.Controls.Find("dgwDictionary", true)[0];
                    var row = grid.Rows.Cast<DataGridViewRow>().First(r => "ООО Молокозавод".Equals(r.Cells["DisplayName"].Value));
                    grid.CurrentCell = row.Cells["DisplayName"];
                    EdoConnectorTests.Call(list, "dgwDictionary_CellMouseDoubleClick", grid, new DataGridViewCellMouseEventArgs(0, row.Index, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)));
                }))
                    Invoke(preview, "btn_Click", box.ButtonSpecs[0]);
                Assert.Equal("ООО Молокозавод", box.Text);
                Assert.Equal(new[] { 8 }, Apply(preview));

                // The report type button's menu: the other query, then this one again
                var types = (ContextMenuStrip)typeof(FReportPreview_v2).GetField("cmsTypeReport", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(preview);
                foreach (int type in new[] { 1, 0 })
                    EdoConnectorTests.Call(preview, "tsmiTypeReport_DropDownItemClicked", types, new ToolStripItemClickedEventArgs(types.Items[type]));

                box = preview.Controls.Find("Partner", true).OfType<KryptonTextBox>().Single();
                Assert.Equal("ООО Молокозавод", box.Text);
                Assert.Equal(new[] { 8 }, Apply(preview));
            }
        }

        /// <summary>A period filter (year and quarter with its dates) takes the sales from its start date to its end date.</summary>
        [Fact]
        public void Report_WithAPeriodFilter_ShowsTheRowsOfThePeriod()
        {
            WriteTemplate("SalesByPeriod.json", "Продажи за период",
                "SELECT [DocNumber] FROM [Operations] WHERE [OperType] = 2 AND [DocInDate] BETWEEN '@Period_Start' AND '@Period_End' @Period",
                new TemplateFilters { Name = "Period", Caption = "Период", Type = (int)EFilterType.TwoDateTime, Value = "" });
            MainWindowTests.StartProgram(sql);
            PostSale();

            using (var preview = new FReportPreview_v2("SalesByPeriod.json", null))
            {
                preview.Show();
                // The quarter of today, in this year
                preview.Controls.Find("Period", true).OfType<TableLayoutPanel>().Single().Controls.OfType<Button>()
                    .Single(b => (int)b.Tag == (DateTime.Today.Month + 2) / 3).PerformClick();

                Assert.Equal(new[] { 7 }, Apply(preview));
            }
        }

        [Fact]
        public void Report_WhoseQueryFails_IsReportedNotThrown()
        {
            WriteTemplate("Broken.json", "Сломанный отчёт", "SELECT [Nothing] FROM [NoSuchTable]");
            MainWindowTests.StartProgram(sql);
            int seen = sql.Messages.Length;

            using (var preview = new FReportPreview_v2("Broken.json", null))
            {
                preview.Show();
                Invoke(preview, "btnApply_Click", null);

                Assert.False(preview.dsReport.Tables.Contains("Report"));
            }

            Assert.Contains("Не удается сформировать отчёт", sql.Messages.Substring(seen));
        }
    }
}
