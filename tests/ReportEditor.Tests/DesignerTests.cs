extern alias ReportEditorExe;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FastColoredTextBoxNS;
using LormeVan;
using LormeVan.BusinesLogic;
using LormeVan.Components;
using ReportEditorExe::LormeVan.TeltaRex.Modules.StartScreen;
using ReportEditorExe::ReportEditor;
using EFilterType = ReportEditorExe::LormeVan.BusinesLogic.EFilterType;
using Newtonsoft.Json;
using Xunit;

namespace ReportEditor.Tests
{
    [Collection("SqlServer")]
    public class DesignerTests
    {
        private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        private readonly string folder = Path.Combine(Path.GetTempPath(), "reporteditor-" + Guid.NewGuid().ToString("N"));
        private readonly string table = "RepSales" + Guid.NewGuid().ToString("N").Substring(0, 8);
        private readonly List<string> messages = new List<string>();

        public DesignerTests(SqlServerFixture sql)
        {
            Directory.CreateDirectory(folder);
            // The designer's test run writes the template here before the filter window reads it
            Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "MiDays", "LormeVan"));
            AppLogs.ShowMessage = (text, status) => messages.Add(text);
            AppSettings.GetConnectionString_v2();
            using (var cn = new SqlConnection(CurrentSettings_v2.ConnectionString))
            {
                cn.Open();
                new SqlCommand($"CREATE TABLE [{table}] ([Day] int, [Sum] decimal(18,2)); INSERT INTO [{table}] VALUES (1, 10), (2, 25), (3, 40)", cn).ExecuteNonQuery();
            }
        }

        private static T Get<T>(object form, string name) => (T)form.GetType().GetField(name, Flags).GetValue(form);

        /// <summary>Presses a button of the form: runs its Click handler.</summary>
        private static void Click(Form form, string handler, object sender = null)
            => form.GetType().GetMethod(handler, Flags).Invoke(form, new[] { sender ?? form, EventArgs.Empty });

        /// <summary>Runs the action on the first shown form of type T (one step of a dialog).</summary>
        private static Timer When<T>(Action<T> action) where T : Form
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

        /// <summary>Answers Mono's message boxes: Yes where asked, else OK.</summary>
        private static Timer AnswerMessageBoxes()
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    var buttons = (MessageBoxButtons)box.GetType().GetField("msgbox_buttons", Flags).GetValue(box);
                    box.GetType().GetMethod(buttons == MessageBoxButtons.YesNo ? "YesClick" : "OkClick", Flags).Invoke(box, new object[] { box, EventArgs.Empty });
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>New report in the designer: one view with its SQL and one string filter "MinSum", written by the designer's buttons.</summary>
        private static void Design(FReportDesigner designer, string sql)
        {
            Click(designer, "tsbCreateRep_Click");
            Get<TextBox>(designer, "tbName").Text = "Продажи";
            Click(designer, "btnAddVidReport_Click");
            Get<TextBox>(designer, "tbVidName").Text = "По дням";
            Get<FastColoredTextBox>(designer, "fctbSQL").Text = sql;
            Click(designer, "btnAddVidReport_Click");

            Click(designer, "tsmiFilter_Click");
            Get<TextBox>(designer, "tbNameFilter").Text = "MinSum";
            Get<TextBox>(designer, "tbCaptionFilter").Text = "Сумма от";
            Get<ComboBox>(designer, "cbFilterType").SelectedValue = (int)EFilterType.String;
            Get<TextBox>(designer, "tbWhere").Text = "AND [Sum] >= @MinSum";
            Click(designer, "btnAddFilter_Click");
        }

        /// <summary>The designer's test run: the filter window gets the value 20 and runs the report.</summary>
        private FReportPreview Generate(FReportDesigner designer)
        {
            using (When<FReportFilters>(f => { Get<TableLayoutPanel>(f, "tlpMain").Controls["MinSum"].Text = "20"; Click(f, "tsbExecute_Click"); }))
                Click(designer, "tsbGenerateRep_Click", Get<ToolStripItem>(designer, "tsbGenerateRep"));
            return Application.OpenForms.OfType<FReportPreview>().LastOrDefault() ?? throw new Exception(string.Join("|", messages));
        }

        [Fact]
        public void DesignedReportIsSavedAndPreviewedWithItsFilteredRows()
        {
            string file = Path.Combine(folder, "Sales.json");
            using (var designer = new FReportDesigner(new string[0]))
            {
                Design(designer, $"SELECT [Day], [Sum] FROM [{table}] WHERE 1 = 1 @MinSum ORDER BY [Day]");
                Get<string[]>(designer, "args")[0] = file;
                using (AnswerMessageBoxes())
                    Click(designer, "tsbSaveRep_Click");

                var saved = JsonConvert.DeserializeObject<TemplateReport>(File.ReadAllText(file));
                TemplateFilters filter = Assert.Single(Assert.Single(saved.Template).Filters);
                Assert.Equal((int)LormeVan.BusinesLogic.EFilterType.SimpleText, filter.Type);

                using (var preview = Generate(designer))
                {
                    Assert.Contains("AND [Sum] >= 20", preview.FinalQuery);
                    var rows = ((DataTable)Get<BindingSource>(preview, "bsReport").DataSource).Rows;
                    Assert.Equal(new[] { 2, 3 }, rows.Cast<DataRow>().Select(r => (int)r["Day"]));
                    Assert.DoesNotContain(messages, m => m.StartsWith("Не удается сформировать отчёт"));
                }
            }
        }

        /// <summary>The report filter window on a template with a payment type list: the list holds the payment types and the one chosen filters the rows.</summary>
        [Fact]
        public void FilterWindowListsThePaymentTypesAndFiltersByTheOneChosen()
        {
            string file = Path.Combine(folder, "ByPayType.json");
            var filter = new TemplateFilters { Name = "PayType", Caption = "Вид оплаты", Type = (int)LormeVan.BusinesLogic.EFilterType.COMBOPAYMENT, Value = "AND [Day] = @PayType" };
            File.WriteAllText(file, JsonConvert.SerializeObject(new TemplateReport { Name = "Продажи", Template = new List<Template>
                { new Template { QueryName = "По дням", SQL = $"SELECT [Day] FROM [{table}] WHERE 1 = 1 @PayType ORDER BY [Day]", Filters = new List<TemplateFilters> { filter } } } }));

            using (var window = new FReportFilters(file))
            {
                window.Show();
                var list = (ComboBox)Get<TableLayoutPanel>(window, "tlpMain").Controls["PayType"];
                list.SelectedIndex = list.Items.Cast<PaymentsTypes>().ToList().FindIndex(p => p.Name == "По счёту");
                Click(window, "tsbExecute_Click");

                Assert.Equal(new[] { 2 }, window.dsReport.Tables["Report"].Rows.Cast<DataRow>().Select(r => (int)r["Day"]));
            }
        }

        [Fact]
        public void ReportWhoseQueryFailsShowsTheError()
        {
            using (var designer = new FReportDesigner(new string[0]))
            {
                Design(designer, "SELECT [Day] FROM [NoSuchTable] WHERE 1 = 1 @MinSum");
                Generate(designer).Dispose();
            }
            Assert.Contains(messages, m => m.StartsWith("Не удается сформировать отчёт") && m.Contains("NoSuchTable"));
        }

        [Fact]
        public void QuickStartsTheQuickReportDesignerWhichRunsAndSavesTheQuery()
        {
            string file = Path.Combine(folder, "Revenue.json");
            File.WriteAllText(file, JsonConvert.SerializeObject(new QuickReports { Name = "Revenue", DisplayName = "Выручка" }));
            string center = null;
            var main = typeof(FReportDesigner).Assembly.EntryPoint;
            using (When<FQuickRepDesigner>(designer =>
            {
                Get<FastColoredTextBox>(designer, "fctbSQL").Text = $"SELECT SUM([Sum]) FROM [{table}] WHERE [Day] > [paramObject]";
                using (When<fStartScreenOptions>(options => Click(options, "btnOK_Click")))
                    Click(designer, "btnApply_Click");
                center = Get<InfoPanel>(designer, "ip").LabelCenterInfo;
                Click(designer, "tsbSaveRep_Click");
                designer.Close();
            }))
                main.Invoke(null, new object[] { new[] { "-quick", file } });
            FReportDesigner.isQuick = false;

            Assert.Equal(75m, decimal.Parse(center, System.Globalization.CultureInfo.InvariantCulture));
            var saved = JsonConvert.DeserializeObject<QuickReports>(File.ReadAllText(file));
            Assert.Equal("Выручка", saved.DisplayName);
            Assert.Contains("[paramObject]", saved.Query);
        }
    }
}
