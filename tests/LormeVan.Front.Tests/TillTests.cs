using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.TeltaRex.FrontOffice;
using LormeVan.Tests;
using Xunit;
using static LormeVan.Front.Tests.Till;

namespace LormeVan.Front.Tests
{
    /// <summary>
    /// The till (FShopStatic), which Program.Main opens behind the licence check when the StartModule setting is 1 (RunShop).
    /// </summary>
    [Collection("SqlServer")]
    public class TillTests
    {
        private readonly SqlServerFixture sql;

        public TillTests(SqlServerFixture sql)
        {
            this.sql = sql;
        }

        /// <summary>Lines of the program's messages since a point that tell of a failure.</summary>
        private string Faults(int seen) => string.Join("\n", sql.Messages.Substring(seen).Split('\n')
            .Where(line => line.StartsWith("[Error]") || line.StartsWith("[Critical]") || line.StartsWith("[Fatal]")));

        /// <summary>
        /// Runs a user's action and gives what it threw out of a window's event: such an exception ends the program; here it
        /// is collected.
        /// </summary>
        private static string ThrownWhile(Action action)
        {
            string thrown = "";
            ThreadExceptionEventHandler handler = (s, e) => thrown += e.Exception;
            Application.ThreadException += handler;
            try
            {
                action();
                Application.DoEvents();
            }
            finally
            {
                Application.ThreadException -= handler;
            }
            return thrown;
        }

        [Fact]
        public void Till_OpensOnAFreshDatabase()
        {
            // What Program.Main runs before RunShop (App.json with the till as the start module, a fresh database made as the
            // database wizard makes it, the loads and the login); the licence check between them refuses here.
            Start(sql, newDeviceList: false);
            Assert.Equal(1, CurrentSettings_v2.StartModule);
            int seen = sql.Messages.Length;

            // RunShop as Program.Main calls it: it loads the lists the till reads, then runs the till until it closes.
            string built = null;
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // "Закрыть" on the till's closing question
                var question = Application.OpenForms.OfType<Form>().FirstOrDefault(f => f.Visible && f.Controls["lblText"]?.Text.Contains("закрыть фронт") == true);
                if (question != null) question.DialogResult = DialogResult.Yes;
                var form = Application.OpenForms.OfType<FShopStatic>().FirstOrDefault();
                if (form == null || built != null) return;
                // Built to the end: its controls made, the receipt shown (a shop has no orders list), the shop it sells from and that shop's organisation chosen.
                var opData = (OperationData)Field(form, "opData");
                built = Field(form, "tbSearch") == null ? "no controls" : ((Control)Field(form, "dgvOrders")).Visible ? "orders list shown" : opData.Object == null ? "no shop" : opData.Organization == null ? "no organisation" : "";
                form.BeginInvoke(new Action(form.Close));
            };
            var args = new object[] { false, false };
            string thrown = ThrownWhile(() =>
            {
                timer.Start();
                typeof(Program).GetMethod("RunShop", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, args);
            });
            timer.Dispose();

            Assert.True(thrown == "", thrown);
            Assert.Equal("", built);
            Assert.True(Faults(seen) == "", sql.Messages.Substring(seen));
        }
    }
}
