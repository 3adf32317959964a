extern alias ReportEditorExe;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FastColoredTextBoxNS;
using LormeVan.BusinesLogic;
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
        private readonly string folder = Path.Combine(Path.GetTempPath(), "reporteditor-" + Guid.NewGuid().ToString("N"));

        public DesignerTests(SqlServerFixture sql)
        {
            Directory.CreateDirectory(folder);
        }

        private static T Get<T>(Form form, string name)
            => (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

        /// <summary>Presses a button of the form: runs its Click handler.</summary>
        private static void Click(Form form, string handler)
            => form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });

        /// <summary>New report, one view with its SQL, then the filter window in add mode with a name, caption and type.</summary>
        private static void NewReportWithFilter(FReportDesigner designer, EFilterType type)
        {
            Click(designer, "tsbCreateRep_Click");
            Click(designer, "btnAddVidReport_Click");
            Get<TextBox>(designer, "tbVidName").Text = "По дням";
            Get<FastColoredTextBox>(designer, "fctbSQL").Text = "SELECT [Date], SUM([Sum]) AS [Sum] FROM [Operations] WHERE [ObjectID] = @ObjectID GROUP BY [Date]";
            Click(designer, "btnAddVidReport_Click");

            Click(designer, "tsmiFilter_Click");
            Get<TextBox>(designer, "tbNameFilter").Text = "ObjectID";
            Get<TextBox>(designer, "tbCaptionFilter").Text = "Объект";
            Get<ComboBox>(designer, "cbFilterType").SelectedValue = (int)type;
        }

        [Fact]
        public void ReportTemplateWithAFilterIsWrittenAndOpenedAgain()
        {
            string json;
            using (var designer = new FReportDesigner(new string[0]))
            {
                NewReportWithFilter(designer, EFilterType.ListObject);
                Click(designer, "btnAddFilter_Click");
                // The file view holds the text that saving writes.
                json = Get<FastColoredTextBox>(designer, "fctbFileRep").Text;
            }

            TemplateReport report = JsonConvert.DeserializeObject<TemplateReport>(json);
            Template view = Assert.Single(report.Template);
            Assert.Equal("По дням", view.QueryName);
            Assert.Contains("@ObjectID", view.SQL);
            TemplateFilters filter = Assert.Single(view.Filters);
            Assert.Equal("ObjectID", filter.Name);
            Assert.Equal("Объект", filter.Caption);
            Assert.Equal((int)EFilterType.ListObject, filter.Type);

            string file = Path.Combine(folder, "Sales.json");
            File.WriteAllText(file, json);
            using (var designer = new FReportDesigner(new[] { file }))
            {
                var opened = (Template)Assert.Single(Get<ComboBox>(designer, "cbVidReport").Items.Cast<object>());
                Assert.Equal("ObjectID", Assert.Single(opened.Filters).Name);
            }
        }

        [Fact]
        public void ComboFilterTakesTheValuesOfItsRows()
        {
            string json;
            using (var designer = new FReportDesigner(new string[0]))
            {
                NewReportWithFilter(designer, EFilterType.Combo);
                Click(designer, "btnAddCombo_Click");
                Click(designer, "btnAddCombo_Click");
                var table = Get<TableLayoutPanel>(designer, "tlpFilter");
                var names = table.Controls.OfType<TextBox>().Where(c => c.Name.StartsWith("tbComboName")).ToList();
                var values = table.Controls.OfType<TextBox>().Where(c => c.Name.StartsWith("tbComboValue")).ToList();
                names[0].Text = "Магазин";
                values[0].Text = "1";
                names[1].Text = "Склад";
                values[1].Text = "2";
                Click(designer, "btnAddFilter_Click");
                json = Get<FastColoredTextBox>(designer, "fctbFileRep").Text;
            }

            TemplateFilters filter = JsonConvert.DeserializeObject<TemplateReport>(json).Template[0].Filters[0];
            Assert.Equal(new[] { "Магазин:1", "Склад:2" }, filter.ComboFilter.Select(c => c.Name + ":" + c.Value));
        }

        [Fact]
        public void QuickReportIsOpenedChangedAndSaved()
        {
            string file = Path.Combine(folder, "Revenue.json");
            File.WriteAllText(file, JsonConvert.SerializeObject(new QuickReports { Name = "Revenue", DisplayName = "Выручка", Query = "SELECT 1" }));

            using (var designer = new FQuickRepDesigner(new[] { file }))
            {
                Assert.Equal("Выручка", Get<TextBox>(designer, "tbDisplayName").Text);
                Get<TextBox>(designer, "tbDisplayName").Text = "Выручка за день";
                Get<FastColoredTextBox>(designer, "fctbSQL").Text = "SELECT SUM([Sum]) FROM [Operations] WHERE [ObjectID] = [paramObject]";
                Click(designer, "tsbSaveRep_Click");
            }

            QuickReports saved = JsonConvert.DeserializeObject<QuickReports>(File.ReadAllText(file));
            Assert.Equal("Revenue", saved.Name);
            Assert.Equal("Выручка за день", saved.DisplayName);
            Assert.Contains("[paramObject]", saved.Query);
            Assert.Null(saved.Diagram);
        }

        [Fact]
        public void BadTemplateFileStopsTheOpening()
        {
            string file = Path.Combine(folder, "Broken.json");
            File.WriteAllText(file, "{ \"Name\": \"Продажи\", \"Template\": [ ");

            Assert.ThrowsAny<JsonException>(() => new FReportDesigner(new[] { file }));
        }
    }
}
