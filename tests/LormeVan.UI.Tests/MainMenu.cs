using System;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.Tests;
using Xunit;

namespace LormeVan.UI.Tests
{
    /// <summary>
    /// The back-office window as Program.Main opens it behind the login, on a fresh database; its menu buttons
    /// are pressed through their own click handlers and the screen they open is taken from the page it lands in.
    /// </summary>
    internal static class MainMenu
    {
        /// <summary>Exceptions the screens' own event handlers let through (Program.Main leaves them to the default handler).</summary>
        internal static readonly System.Text.StringBuilder Faults = new System.Text.StringBuilder();

        static MainMenu() => Application.ThreadException += (s, e) => Faults.AppendLine(e.Exception.ToString());

        internal static FMain_v2 Open(SqlServerFixture sql)
        {
            Program.PreparingArguments(new[] { "-RDP" });
            CurrentSettings_v2.dsGlobalData = new dsGlobalData();
            AppSettings.IsConfigExists();
            AppSettings.GetConnectionString_v2();
            CurrentSettings_v2.ConnectionString = sql.NewDatabase();
            CurrentSettings_v2.ActiveUser = null;
            TeltaRexData.Users.Clear();
            Configuration_v2.GetAll();
            Setting.PreparingGlobalOptions();
            using (var login = new FAuthorization(false))
            {
                login.Show();
                login.Controls.OfType<TextBox>().Single().Text = string.Empty;
                login.AcceptButton.PerformClick();
                Assert.Equal(DialogResult.OK, login.DialogResult);
            }
            // Settings are read per active user (Configuration_v2.GetInt), so they are loaded behind the login.
            TeltaRexData.LoadConfiguration();
            TeltaRexData.LoadGoods();

            Program.kmGlobal = new Krypton.Toolkit.KryptonManager();
            var main = new FMain_v2();
            main.Show();
            Application.DoEvents();
            return main;
        }

        /// <summary>Presses the menu button through the handler its designer wires, and returns the screen it opened.</summary>
        internal static T Press<T>(FMain_v2 main, string button, string handler) where T : Form
        {
            object sender = typeof(FMain_v2).GetField(button, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);
            typeof(FMain_v2).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, new[] { sender, EventArgs.Empty });
            Application.DoEvents();
            // FMain_v2.ShowPage puts the screen in a new page of the workspace and selects it.
            var workspace = (Krypton.Workspace.KryptonWorkspace)typeof(FMain_v2).GetField("kwMain", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);
            return workspace.ActiveCell?.SelectedPage?.Controls.OfType<T>().SingleOrDefault();
        }

        internal static object Scalar(string sql, params (string, object)[] parameters)
        {
            using (var connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
            using (var command = new SqlCommand(sql, connection))
            {
                connection.Open();
                foreach (var (name, value) in parameters)
                    command.Parameters.AddWithValue(name, value);
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Runs the user's steps on the dialog of type T (modal only, if asked, and the one which picks) as soon as it opens,
        /// then closes it.
        /// </summary>
        internal static Timer OnDialog<T>(Action<T> steps, System.Text.StringBuilder faults, bool modal = false, Func<T, bool> which = null) where T : Form
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (!modal || f.Modal) && (which == null || which(f)));
                if (dialog == null) return;
                timer.Stop();
                // What the steps throw is kept in faults for the test's message: thrown out of the dialog's loop it would leave
                // Mono's forms in a broken state for the tests that follow.
                try { steps(dialog); }
                catch (Exception ex) { faults.AppendLine(ex.ToString()); }
                if (dialog.Visible) dialog.Close();
            };
            timer.Start();
            return timer;
        }

        /// <summary>The partner picked from the list that the document's "..." opens (a double-click on its row).</summary>
        internal static void PickPartner(FOperations document, string partner)
        {
            var pick = new Timer { Interval = 50 };
            pick.Tick += (s, e) =>
            {
                var list = Application.OpenForms.OfType<FDictionary>().FirstOrDefault(f => f.Visible);
                if (list == null) return;
                pick.Stop();
                var grid = list.Controls.Find("dgwDictionary", true).OfType<DataGridView>().Single();
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["DisplayName"].Value == partner).Cells["DisplayName"];
                typeof(FDictionary).GetMethod("dgwDictionary_CellMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(list, new object[] { grid, new DataGridViewCellMouseEventArgs(0, grid.CurrentCell.RowIndex, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)) });
            };
            using (pick)
            {
                pick.Start();
                Handler(document, "btnSelectPartner_Click");
            }
        }

        /// <summary>Calls a form's own event handler (a button or menu item of it).</summary>
        internal static void Handler(Form form, string handler)
            => form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
    }
}
