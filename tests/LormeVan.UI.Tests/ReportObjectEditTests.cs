using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.Tests;
using LormeVan.UI.Reports;
using Xunit;

namespace LormeVan.UI.Tests
{
    /// <summary>
    /// A report row's object opened from the report preview (FReportPreview_v2, "Открыть объект"): the object card
    /// edits the loaded object, which keeps the saved fields; a user without the objects right gets no card.
    /// </summary>
    [Collection("SqlServer")]
    public class ReportObjectEditTests
    {
        private readonly SqlServerFixture sql;

        public ReportObjectEditTests(SqlServerFixture sql) => this.sql = sql;

        private static void Invoke(object form, string handler) =>
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });

        /// <summary>The preview of a report listing the objects, with its first row current.</summary>
        private FReportPreview_v2 ObjectsReport()
        {
            MainMenu.Open(sql).Close();
            string folder = AppDomain.CurrentDomain.BaseDirectory + "Reports";
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Objects.json"), Newtonsoft.Json.JsonConvert.SerializeObject(new TemplateReport
            {
                Name = "Объекты",
                Group = "Справочники",
                Template = new List<Template> { new Template { QueryName = "Объекты", SQL = "SELECT [ID] AS [ObjectID], [DisplayName] FROM [Objects]", Filters = new List<TemplateFilters>() } },
            }));
            var preview = new FReportPreview_v2("Objects.json", null);
            preview.Show();
            Invoke(preview, "btnApply_Click");
            return preview;
        }

        [Fact]
        public void ObjectOpenedFromAReportRow_IsSavedAndTheLoadedObjectKeepsIt()
        {
            using (var preview = ObjectsReport())
            {
                var timer = new Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    var card = Application.OpenForms.OfType<FObjectsEdit>().FirstOrDefault(f => f.Visible);
                    if (card == null) return;
                    timer.Stop();
                    card.Controls.Find("tbDisplayName", true).Single().Text = "Склад на Лесной";
                    card.Controls.Find("btnSave", true).OfType<Button>().Single().PerformClick();
                    if (card.Visible) card.Close();
                };
                timer.Start();
                Invoke(preview, "tsmiOpenObjects_Click");
                timer.Stop();
            }

            Assert.Equal("Склад на Лесной", TeltaRexData.Objects.Single(o => o.ID == 1).DisplayName);
            using (var connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
            using (var command = new SqlCommand("SELECT [DisplayName] FROM [Objects] WHERE [ID] = 1", connection))
            {
                connection.Open();
                Assert.Equal("Склад на Лесной", command.ExecuteScalar());
            }
        }

        [Fact]
        public void UserWithoutTheObjectsRight_GetsNoCard()
        {
            using (var preview = ObjectsReport())
            {
                Configuration_v2.AddUpdate("tsmiObjects", "False", CurrentSettings_v2.ActiveUser.ID);
                Invoke(preview, "tsmiOpenObjects_Click");
            }
            Assert.Contains(Resources.Lang.УВашегоПользователяНедостаточноПравДляЭтойОперации, sql.Messages);
        }
    }
}
