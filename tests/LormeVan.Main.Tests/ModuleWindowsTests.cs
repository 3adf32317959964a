using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.TeltaRex.FormsInformation;
using LormeVan.TeltaRex.Modules.TelraTix;
using LormeVan.Tests;
using LormeVan.UI;
using LormeVan.UI.Dictionaries.FormsEdit;
using Xunit;

namespace LormeVan.Main.Tests
{
    /// <summary>
    /// The module windows that FMain_v2's menus open (the second-hand intake "Мега Хенд", the windows of FModuleForms), on a fresh database.
    /// </summary>
    [Collection("SqlServer")]
    public class ModuleWindowsTests
    {
        private readonly SqlServerFixture sql;

        public ModuleWindowsTests(SqlServerFixture sql)
        {
            this.sql = sql;
        }

        /// <summary>Runs the action on the first shown open form of type T (one step of a dialog).</summary>
        internal static Timer When<T>(Action<T> action) where T : Form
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

        internal static void Press(object form, string handler, object sender = null) =>
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new[] { sender ?? form, EventArgs.Empty });

        [Fact]
        public void TelraTix_OpensFromTheMenu()
        {
            MainWindowTests.StartProgram(sql);
            string title = null;
            using (var main = new FMain_v2())
            using (When<FSelectObject>(f => f.Close()))
            using (When<FTelraTix>(f => { title = f.Text; f.Close(); }))
            {
                string thrown = MainWindowTests.ThrownWhile(() => Press(main, "tsmiTelraTix_Click"));
                Assert.True(thrown == "", thrown);
            }
            Assert.NotNull(title);
        }

        internal static object Field(object form, string name) =>
            form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);

        internal static ToolStripItem Button(Form form, string text) =>
            MainWindowTests.Find<ToolStrip>(form).Items.Cast<ToolStripItem>().First(i => i.Text == text);

        /// <summary>
        /// A beer tap added in its editor from the tap list (FMain_v2's menu) is saved and listed; without a good the editor
        /// refuses to save.
        /// </summary>
        [Fact]
        public void BeerTapControl_AddsAndListsATap()
        {
            MainWindowTests.StartProgram(sql);
            int seen = sql.Messages.Length;
            bool refused = false;
            int listed = 0;
            using (var main = new FMain_v2())
            using (When<FBeerTapControl>(list =>
            {
                using (When<FBeerTapEdit>(edit =>
                {
                    var tap = (BeerTap)Field(edit, "beerTap");
                    Press(edit, "tsbSaveApply_Click");
                    refused = edit.Visible && sql.Messages.Substring(seen).Contains("Не выбран товар");
                    tap.GoodID = 1;
                    tap.ObjectID = 1;
                    Press(edit, "tsbSaveApply_Click");
                }))
                    Button(list, "Добавить").PerformClick();
                listed = ((DataGridView)Field(list, "dgvTaps")).Rows.Count;
                list.Close();
            }))
            {
                string thrown = MainWindowTests.ThrownWhile(() => Press(main, "tsmiBeerTapControl_Click"));
                Assert.True(thrown == "", thrown);
            }
            Assert.True(refused);
            Assert.Equal(1, listed);
            Assert.True(BeerTap.GetAll());
            Assert.Contains(TeltaRexData.BeerTaps, t => t.GoodID == 1);
        }
    }
}
