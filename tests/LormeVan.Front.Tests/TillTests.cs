using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.Models.Devices_v3;
using LormeVan.TeltaRex.FrontOffice;
using LormeVan.Tests;
using LormeVan.UI;
using Xunit;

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

        /// <summary>
        /// What Program.Main runs before RunShop (App.json with the till as the start module, a fresh database made as the
        /// database wizard makes it, the loads and the login); the licence check between them refuses here.
        /// </summary>
        private void StartProgram()
        {
            Program.PreparingArguments(new[] { "-RDP" });
            AppSettings.IsConfigExists();
            CurrentSettings_v2.SetSetting("StartModule", 1);
            CurrentSettings_v2.ConnectionString = sql.NewDatabase();
            CurrentSettings_v2.ActiveUser = null;
            TeltaRexData.Users.Clear();
            Program.kmGlobal = new Krypton.Toolkit.KryptonManager();
            Program.PreparingTeltaRexTheme();
            CurrentSettings_v2.dsGlobalData = new dsGlobalData();
            Configuration_v2.GetAll();
            Setting.PreparingGlobalOptions();
            Directory.CreateDirectory(Paths.PathDataApp);
            DevicesRegistry.Load();

            using (var login = new FAuthorization(false))
            {
                login.Show();
                // The seeded user's stored password reads as empty (see the main tests).
                login.AcceptButton.PerformClick();
                Assert.Equal(DialogResult.OK, login.DialogResult);
            }

            TeltaRexData.LoadConfiguration();
            TeltaRexData.LoadGoods();
        }

        private static object Field(object owner, string name) =>
            owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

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
            StartProgram();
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
