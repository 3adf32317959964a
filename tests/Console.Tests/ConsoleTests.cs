using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Console;
using Xunit;

namespace Console.Tests
{
    /// <summary>
    /// Runs against the SQL Server stand-in that .ci/run starts; SQL_STANDIN names its connection string.
    /// </summary>
    public class ConsoleTests
    {
        private static string CreateDatabase(string name, string script)
        {
            var master = new SqlConnectionStringBuilder(Environment.GetEnvironmentVariable("SQL_STANDIN"));
            using (var connection = new SqlConnection(master.ConnectionString))
            {
                connection.Open();
                new SqlCommand($"IF DB_ID('{name}') IS NOT NULL DROP DATABASE [{name}]; CREATE DATABASE [{name}]", connection).ExecuteNonQuery();
            }
            master.InitialCatalog = name;
            using (var connection = new SqlConnection(master.ConnectionString))
            {
                connection.Open();
                new SqlCommand(script, connection).ExecuteNonQuery();
            }
            return master.ConnectionString;
        }

        private static IEnumerable<T> Descendants<T>(Control control) where T : Control =>
            control.Controls.Cast<Control>().SelectMany(c => (c is T t ? new[] { t } : new T[0]).Concat(Descendants<T>(c)));

        private static Control ResultCell(fConsole_v2 form)
        {
            Control query = form.GetFctb(true);
            while (!(query is fQuery))
                query = query.Parent;
            return query.Controls["kryptonWorkspace1"].Controls["kryptonWorkspaceCell2"];
        }

        private static void Run(fConsole_v2 form, string sql)
        {
            form.GetFctb(true).Text = sql;
            typeof(fConsole_v2).GetMethod("RunQuery", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { false });
        }

        [Fact]
        public void Typed_query_shows_its_rows_and_a_bad_one_its_error()
        {
            string cs = CreateDatabase("ConsoleQuery", "CREATE TABLE Goods (ID int, Name nvarchar(50)); INSERT INTO Goods VALUES (1, N'Tea'); INSERT INTO Goods VALUES (2, N'Milk')");
            using (var form = new fConsole_v2(new string[0]))
            {
                form.Show();
                ConsoleOptions.ConnectionString = cs;

                Run(form, "SELECT Name FROM Goods ORDER BY ID");
                var grid = Descendants<DataGridView>(ResultCell(form)).Single();
                var rows = ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Select(r => r["Name"]).ToArray();
                Assert.Equal(new object[] { "Tea", "Milk" }, rows);

                Run(form, "SELEC Name FROM Goods");
                var message = ResultCell(form).Controls.Cast<Control>().SelectMany(Descendants<TextBox>).Single(t => t.Name == "krtbMessage");
                Assert.Contains("Msg", message.Text);
                Assert.Empty(Descendants<DataGridView>(ResultCell(form)));
            }
        }

        [Fact]
        public void Backup_script_names_the_database()
        {
            ConsoleOptions.DataBaseName = "Shop]1";
            string script = new TextQuery().TxtBackupDB();
            Assert.Contains("BACKUP DATABASE [Shop]]1] TO  DISK = @PF", script);
            Assert.Contains("Set @File = 'Shop]1.bak'", script);
        }

        [Fact]
        public void Repair_moves_goods_of_missing_groups_and_logs_it()
        {
            ConsoleOptions.ConnectionString = CreateDatabase("ConsoleRepair",
                "CREATE TABLE GoodsGroups (ID int); INSERT INTO GoodsGroups VALUES (5);" +
                "CREATE TABLE Goods (ID int, GroupID int); INSERT INTO Goods VALUES (2, 5); INSERT INTO Goods VALUES (3, 9);" +
                "CREATE TABLE ApplicationLog (ID int IDENTITY(1,1), Message nvarchar(200), UserID int, UserRealtime datetime, MessageSource nvarchar(50))");
            fConsole_v2.isBackUp = false;

            using (var repair = new fRepairDatabase("cmsGoodNoGroup"))
                repair.Run();

            var exq = new ExecuteQuery();
            Assert.Equal(5, Convert.ToInt32(exq.QueryScalar("SELECT GroupID FROM Goods WHERE ID = 2")));
            Assert.Equal(-1, Convert.ToInt32(exq.QueryScalar("SELECT GroupID FROM Goods WHERE ID = 3")));
            Assert.Equal("TeltaRex Console", exq.QueryScalar("SELECT MessageSource FROM ApplicationLog"));
        }

        [Fact]
        public void Repair_of_duplicate_recipes_keeps_one_row_of_each_good()
        {
            ConsoleOptions.ConnectionString = CreateDatabase("ConsoleRecipes",
                "CREATE TABLE Operations (ID int IDENTITY(1,1), OperType int, GoodID int);" +
                "INSERT INTO Operations (OperType, GoodID) VALUES (21, 7); INSERT INTO Operations (OperType, GoodID) VALUES (21, 7);" +
                "INSERT INTO Operations (OperType, GoodID) VALUES (21, 8); INSERT INTO Operations (OperType, GoodID) VALUES (21, 8);" +
                "INSERT INTO Operations (OperType, GoodID) VALUES (21, 9); INSERT INTO Operations (OperType, GoodID) VALUES (2, 8);" +
                "CREATE TABLE ApplicationLog (ID int IDENTITY(1,1), Message nvarchar(200), UserID int, UserRealtime datetime, MessageSource nvarchar(50))");
            fConsole_v2.isBackUp = false;

            using (var repair = new fRepairDatabase("cmsDoubleRecipes"))
                repair.Run();

            var exq = new ExecuteQuery();
            Assert.Equal(1, Convert.ToInt32(exq.QueryScalar("SELECT COUNT(*) FROM Operations WHERE OperType = 21 AND GoodID = 7")));
            Assert.Equal(1, Convert.ToInt32(exq.QueryScalar("SELECT COUNT(*) FROM Operations WHERE OperType = 21 AND GoodID = 8")));
            Assert.Equal(1, Convert.ToInt32(exq.QueryScalar("SELECT COUNT(*) FROM Operations WHERE OperType = 21 AND GoodID = 9")));
            Assert.Equal(1, Convert.ToInt32(exq.QueryScalar("SELECT COUNT(*) FROM Operations WHERE OperType = 2")));
        }

        /// <summary>
        /// Runs Program.Main with the arguments on a thread of its own and, once the console window is shown, does the
        /// step in it and leaves through the menu's exit; Mono's message boxes (its own forms) are answered with OK.
        /// </summary>
        private static void RunMain(string[] args, Action<fConsole_v2> step)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                var boxes = new System.Windows.Forms.Timer { Interval = 200 };
                boxes.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList().ForEach(box =>
                    box.GetType().GetMethod("OkClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { box, EventArgs.Empty }));
                boxes.Start();
                var timer = new System.Windows.Forms.Timer { Interval = 200 };
                bool done = false;
                timer.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.OfType<fConsole_v2>().FirstOrDefault(f => f.Visible);
                    if (form == null || done)
                        return;
                    done = true;
                    try { step(form); } catch (Exception ex) { error = ex; }
                    typeof(fConsole_v2).GetMethod("bsamExit_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
                };
                timer.Start();
                typeof(fConsole_v2).Assembly.GetType("Console.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { args });
                timer.Dispose();
                boxes.Dispose();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromMinutes(1)), "the console did not close");
            if (error != null)
                throw error;
        }

        [Fact]
        public void Started_with_appN_saves_and_reads_appN_json()
        {
            string common = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            string file = Path.Combine(common, "TeltaRex", "LormeVan", "Console", "app44.json");
            File.Delete(Path.Combine(common, "MiDays", "LormeVan", "app44.json"));
            File.Delete(file);
            var server = new SqlConnectionStringBuilder(CreateDatabase("ConsoleApp44", "CREATE TABLE T (ID int)"));
            try
            {
                // No app44.json yet: the connection typed on the connection page and saved is written to it.
                RunMain(new[] { "-app44" }, form =>
                {
                    form.Controls.Find("tbSrv", true)[0].Text = server.DataSource;
                    form.Controls.Find("cbDatabaseName", true)[0].Text = server.InitialCatalog;
                    form.Controls.Find("tbUsr", true)[0].Text = server.UserID;
                    form.Controls.Find("tbPass", true)[0].Text = server.Password;
                    ((Button)form.Controls.Find("bSave", true)[0]).PerformClick();
                });
                Assert.Contains(server.DataSource, File.ReadAllText(file));

                // Started again with -app44, the console opens on that connection.
                string title = null;
                RunMain(new[] { "-app44" }, form => title = form.Text);
                Assert.Equal($"Сервер: {server.DataSource}, База данных: ConsoleApp44", title);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void Read_settings_of_a_file_with_only_the_connection_shows_the_missing_ones_empty()
        {
            string common = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            string file = Path.Combine(common, "MiDays", "LormeVan", "app79.json");
            var server = new SqlConnectionStringBuilder(CreateDatabase("ConsoleReadSettings",
                "CREATE TABLE VatsGroups (ID int, DisplayName nvarchar(50)); CREATE TABLE Objects (ID int, DisplayName nvarchar(50)); CREATE TABLE Users (ID int, DisplayName nvarchar(50))"));
            // The six connection keys, as the console's own connection save writes them.
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            var connection = new Dictionary<string, string> { ["ServerName"] = server.DataSource, ["DatabaseName"] = server.InitialCatalog,
                ["DataBaseLogin"] = server.UserID, ["DataBasePassword"] = server.Password, ["UseLocalDB"] = "0", ["IsAuthWindowUser"] = "0" };
            File.WriteAllText(file, Newtonsoft.Json.JsonConvert.SerializeObject(connection.Select(p => new Settings { Name = p.Key, Value = p.Value })));
            DataTable shown = null;
            try
            {
                RunMain(new[] { "-app79" }, form =>
                {
                    typeof(fConsole_v2).GetMethod("kcmiReadConfig_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
                    shown = (DataTable)((DataGridView)form.Controls.Find("dgvConfig", true)[0]).DataSource;
                });
            }
            finally
            {
                File.Delete(file);
            }
            var values = shown.Rows.Cast<DataRow>().GroupBy(r => r[0].ToString()).ToDictionary(g => g.Key, g => g.First()[1].ToString());
            Assert.Equal(server.DataSource, values["Сервер"]);
            Assert.Equal("", values["ЭДО группа НДС создаваемых товаров"]);
            Assert.Equal("Special: Отключено\nInformation: Отключено\nSpecial: Отключено\nCritical: Отключено", values["Уровни логирования"]);
        }

        [Fact]
        public void Double_clicked_procedure_longer_than_a_syscomments_row_opens_as_written()
        {
            string definition = "CREATE PROCEDURE LongReport AS SELECT '" + new string('x', 3954) + "' AS Filler, 12345 AS Total";
            string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TeltaRex", "LormeVan", "Console", "app45.json");
            var server = new SqlConnectionStringBuilder(CreateDatabase("ConsoleLongProc", definition));
            string text = null;
            try
            {
                RunMain(new[] { "-app45" }, form =>
                {
                    form.Controls.Find("tbSrv", true)[0].Text = server.DataSource;
                    form.Controls.Find("cbDatabaseName", true)[0].Text = server.InitialCatalog;
                    form.Controls.Find("tbUsr", true)[0].Text = server.UserID;
                    form.Controls.Find("tbPass", true)[0].Text = server.Password;
                    ((Button)form.Controls.Find("bSave", true)[0]).PerformClick();

                    var tree = (TreeView)form.Controls.Find("tvTables", true)[0];
                    TreeNode node = tree.Nodes["Procedurs"].Nodes["LongReport"];
                    tree.SelectedNode = node;
                    typeof(TreeView).GetMethod("OnNodeMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 2, 0, 0) });
                    text = Descendants<FastColoredTextBoxNS.FastColoredTextBox>(form).Select(f => f.Text).Single(s => s.Length > 0);
                });
            }
            finally
            {
                File.Delete(file);
            }
            Assert.Equal(definition, text);
        }
    }
}
