using System.Threading;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.Tests;
using LormeVan.UI;
using Xunit;

namespace LormeVan.Main.Tests
{
    /// <summary>
    /// The back-office window (FMain_v2) that Program.Main opens behind the licence check, on a fresh database.
    /// </summary>
    [Collection("SqlServer")]
    public class MainWindowTests
    {
        private readonly SqlServerFixture sql;

        public MainWindowTests(SqlServerFixture sql)
        {
            this.sql = sql;
        }

        /// <summary>
        /// App.json, a fresh database, the program's loads and the login as Program.Main runs them: what stands before FMain_v2
        /// (the licence check between them refuses here, see StartTests).
        /// </summary>
        internal static void StartProgram(SqlServerFixture sql)
        {
            Program.PreparingArguments(new[] { "-RDP" });
            AppSettings.IsConfigExists();
            LoginTests.NewDatabase(sql);
            Program.kmGlobal = new Krypton.Toolkit.KryptonManager();
            Program.PreparingTeltaRexTheme();
            CurrentSettings_v2.dsGlobalData = new dsGlobalData();
            Configuration_v2.GetAll();
            Setting.PreparingGlobalOptions();

            using (var form = new FAuthorization(false))
                Assert.Equal(DialogResult.OK, LoginTests.Login(form, string.Empty));

            TeltaRexData.LoadConfiguration();
            TeltaRexData.LoadGoods();
        }

        /// <summary>The first control of type T among the descendants of a window (pages hold their forms as controls).</summary>
        internal static T Find<T>(Control parent) where T : Control
        {
            foreach (Control control in parent.Controls)
            {
                if (control is T found)
                    return found;
                T inner = Find<T>(control);
                if (inner != null)
                    return inner;
            }
            return null;
        }

        /// <summary>
        /// Runs a user's action and gives what it threw out of a window's event (Load...): such an exception ends the
        /// program (Application.Exit); here it is collected.
        /// </summary>
        internal static string ThrownWhile(System.Action action)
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
        public void MainWindow_OpensWithItsStartPage()
        {
            StartProgram(sql);
            int seen = sql.Messages.Length;

            using (var form = new FMain_v2())
            {
                string thrown = ThrownWhile(form.Show);

                Assert.True(thrown == "", thrown);
                Assert.NotNull(Find<FStartScreen_v2>(form));
                form.Close();
            }

            // Nothing failed on the way but the start page's news feed, which is fetched from the internet (unreachable here).
            Assert.DoesNotContain(sql.Messages.Substring(seen).Split('\n'), line => line.StartsWith("[Error]") && !line.Contains("FetchRssItems"));
        }
    }
}
