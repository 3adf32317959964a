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

        /// <summary>Calls a form's own event handler (a button or menu item of it).</summary>
        internal static void Handler(Form form, string handler)
            => form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
    }
}
