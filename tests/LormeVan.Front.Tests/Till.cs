using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DorroTra.FP.FakeDevice;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using LormeVan.DeviceManager.Models.Devices_v3;
using LormeVan.Modules.FrontOffice;
using LormeVan.TeltaRex.FrontOffice;
using LormeVan.Tests;
using LormeVan.UI;
using Xunit;

namespace LormeVan.Front.Tests
{
    /// <summary>
    /// What the till tests share: Program.Main's start behind the licence check, the fake register and goods made as the
    /// program's own windows make them, and the till run as RunShop runs it with steps on a timer inside its message loop.
    /// </summary>
    internal static class Till
    {
        internal static object Field(object owner, string name) =>
            owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);

        internal static void Press(object owner, string handler, params object[] args) =>
            owner.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args);

        internal static T Open<T>() where T : Form => Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);

        internal static Form Question(string text) => Application.OpenForms.OfType<Form>()
            .FirstOrDefault(f => f.Visible && f.Controls["lblText"] is Label l && l.Text.Contains(text));

        /// <summary>The first value the query gives, read on the program's connection.</summary>
        internal static object Value(string sqlText)
        {
            using (var connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
            using (var command = new SqlCommand(sqlText, connection))
            {
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        /// <summary>The query's value times 100 (none: 0), so that sums in kopecks compare as whole numbers.</summary>
        internal static int Scalar(string sqlText)
        {
            object value = Value(sqlText);
            return Convert.ToInt32(Convert.ToDecimal(value is DBNull ? 0 : value) * 100);
        }

        /// <summary>
        /// Program.Main's start behind the licence check on a new database, with the till as the start module: the login, the
        /// loads; setup runs after them as the super user; with a user given, the program is started again by that user
        /// (chosen in the login, password typed). newDeviceList: the device list of earlier runs is removed first.
        /// </summary>
        internal static void Start(SqlServerFixture sql, Action setup = null, string user = null, string password = "", bool newDeviceList = true)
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
            // The build puts the built-in receipt templates beside the program; the test host's folder has no closing
            // separator, so the program looks for them in "net48TemplateDefault": they are put there as installed.
            foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TemplateDefault")))
                File.Copy(file, Paths.GetPathTemplateDefault + Path.GetFileName(file), true);
            if (newDeviceList)
            {
                File.Delete(DevicesRegistry.GetDevicesXmlPath());
                File.Delete(DevicesRegistry.GetDevicesJsonPath());
            }
            DevicesRegistry.Load();
            Devices_v2.GetTemplates();
            // The seeded super user's stored password reads as empty (see the main tests).
            Login(null, "");
            TeltaRexData.LoadConfiguration();
            setup?.Invoke();
            if (user != null)
            {
                TeltaRexData.Users.Clear();
                Login(user, password);
                TeltaRexData.LoadConfiguration();
            }
            TeltaRexData.LoadGoods();
        }

        private static void Login(string user, string password)
        {
            using (var login = new FAuthorization(false))
            {
                login.Show();
                var users = login.Controls.OfType<ComboBox>().Single();
                if (user != null) users.SelectedItem = users.Items.Cast<User_v3>().Single(u => u.DisplayName == user);
                login.Controls.OfType<TextBox>().Single().Text = password;
                login.AcceptButton.PerformClick();
                Assert.Equal(DialogResult.OK, login.DialogResult);
            }
        }

        /// <summary>
        /// "Фиктивная касса" from the device list, as the device menu adds it; with a goods group it prints only that group
        /// (its "all groups" box cleared and the group ticked in its tree).
        /// </summary>
        internal static void AddFakeRegister() => AddFakeRegister(0);

        internal static void AddFakeRegister(int printGroupID)
        {
            using (var list = new FDictionaryDevices())
            {
                var timer = new Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    var editor = Open<FDevicesEdit_v3>();
                    if (editor == null) return;
                    timer.Stop();
                    ((ComboBox)Field(editor, "cbTypeDevice")).SelectedValue = (int)EModelDevice.Custom;
                    if (printGroupID != 0)
                    {
                        ((CheckBox)Field(editor, "chbAllPrintGroups")).Checked = false;
                        foreach (TreeNode node in ((TreeView)Field(editor, "tvGoodsGroups")).Nodes)
                            node.Checked = (int)node.Tag == printGroupID;
                    }
                    Press(editor, "btnSave_Click", editor, EventArgs.Empty);
                };
                timer.Start();
                list.Show();
                Press(list, "bshgAdd_Click", list, EventArgs.Empty);
                list.Close();
                timer.Dispose();
            }
            Devices_v2.Load();
            DevicesRegistry.Load();
        }

        /// <summary>
        /// The good as FDictionary.AddRecordDictoinary makes it for its card; the card's fields typed in order (code, name,
        /// print name, barcode, purchase and sale price), then OK.
        /// </summary>
        internal static void AddGoodOnCard(params object[] typed)
        {
            var good = new Good_v2 { GroupID = 1, PriceGroupID = 2 };
            good.GoodProperty = new GoodProperty(good, good.Properties);
            using (var card = new FGoodsEdit(good, new BindingSource(), CurrentSettings_v2.dsGlobalData) { TypeChange = 1 })
            {
                card.Show();
                var fields = card.Controls.OfType<TableLayoutPanel>().Single().Controls.Cast<Control>().Where(c => !(c is Label)).ToList();
                for (int i = 0; i < typed.Length; i++)
                {
                    if (fields[i] is NumericUpDown number) number.Value = (decimal)typed[i];
                    else fields[i].Text = (string)typed[i];
                }
                ((Button)card.AcceptButton).PerformClick();
                Assert.Equal(DialogResult.OK, card.DialogResult);
            }
        }

        /// <summary>
        /// Runs the till as RunShop does; each step runs on a timer tick once the one before it is done (a step returns true
        /// when done). The fake register's window is answered "success" once it has been open registerAnswersAfter (as a
        /// person reading it), the action it shows added to printed. Gives what the till threw out of its windows' events
        /// (without the handler, as under Program.Main, such an exception asks to close the till). After 30 s the steps not
        /// done are told, the windows over the till are cancelled, then the till and the rest are ended.
        /// </summary>
        internal static string Run(Func<FShopStatic, bool>[] steps, List<string> printed = null, TimeSpan registerAnswersAfter = default)
        {
            int next = 0;
            bool busy = false, timedOut = false;
            string thrown = "";
            var started = DateTime.Now;
            DateTime? registerAsked = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var fake = Open<FFakeCodes>();
                registerAsked = fake == null ? (DateTime?)null : registerAsked ?? DateTime.Now;
                if (fake != null && DateTime.Now - registerAsked >= registerAnswersAfter)
                {
                    printed?.Add(((Control)Field(fake, "lblCurrentAction")).Text);
                    fake.resultCode = 0;
                    fake.Close();
                }
                if (timedOut)
                {
                    // the modal windows end their loops first, then the rest are disposed and the till's loop ends
                    var modal = Application.OpenForms.OfType<Form>().Where(f => f.Modal).ToList();
                    modal.ForEach(f => f.DialogResult = DialogResult.Cancel);
                    if (modal.Count > 0) return;
                    foreach (var form in Application.OpenForms.OfType<Form>().Reverse().ToList())
                        form.Dispose();
                    Application.ExitThread();
                    return;
                }
                if (DateTime.Now - started > TimeSpan.FromSeconds(30))
                {
                    if (next < steps.Length) thrown += $"step {next} not done";
                    timedOut = true;
                    return;
                }
                var till = Application.OpenForms.OfType<FShopStatic>().FirstOrDefault();
                if (till == null || next >= steps.Length) return;
                if (busy) return;
                busy = true;
                try
                {
                    if (steps[next](till)) next++;
                }
                finally
                {
                    busy = false;
                }
            };
            System.Threading.ThreadExceptionEventHandler handler = (s, e) => thrown += e.Exception;
            Application.ThreadException += handler;
            try
            {
                timer.Start();
                typeof(Program).GetMethod("RunShop", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { false, false });
            }
            catch (TargetInvocationException e)
            {
                thrown += e.InnerException;
            }
            finally
            {
                Application.ThreadException -= handler;
                timer.Dispose();
            }
            return thrown;
        }

        /// <summary>Answers the question that shows the text with the button of the given result.</summary>
        internal static Func<FShopStatic, bool> Answer(string text, DialogResult result) => till =>
        {
            var question = Question(text);
            if (question == null) return false;
            question.DialogResult = result;
            return true;
        };

        /// <summary>"Закрыть" on the till's closing question.</summary>
        internal static readonly Func<FShopStatic, bool>[] Close =
        {
            till => { till.BeginInvoke(new Action(till.Close)); return true; },
            Answer("закрыть фронт", DialogResult.Yes),
        };

        /// <summary>The barcode typed into the till's search box, and Enter.</summary>
        internal static Func<FShopStatic, bool> Scan(string barcode) => till =>
        {
            var search = (Control)Field(till, "tbSearch");
            search.Text = barcode;
            Press(till, "tbSearch_KeyDown", search, new KeyEventArgs(Keys.Enter));
            return true;
        };

        /// <summary>A click on a button that takes no focus (ButtonNotFocus: PerformClick skips it), raised as a mouse click raises it.</summary>
        internal static void MouseClick(Control button) =>
            button.BeginInvoke(new Action(() => button.GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(button, new object[] { EventArgs.Empty })));

        internal static Func<FShopStatic, bool> Click(Func<FShopStatic, Control> button) => till =>
        {
            MouseClick(button(till));
            return true;
        };

        /// <summary>A hot key pressed on the till.</summary>
        internal static Func<FShopStatic, bool> Key(Keys keys) => till =>
        {
            till.BeginInvoke(new Action(() => Press(till, "FShop_KeyDown", till, new KeyEventArgs(keys))));
            return true;
        };

        /// <summary>The payment window: the sum typed into the cash row (none: as filled), its rows' names kept when asked, and its OK.</summary>
        internal static Func<FShopStatic, bool> Pay(decimal? cash, List<string> rowNames = null) => till =>
        {
            var pay = Open<FPay_v2>();
            if (pay == null) return false;
            rowNames?.AddRange(pay.Controls.OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[0].FormattedValue)));
            if (cash != null)
                ((OperationData)Field(till, "opData")).Payments.Single(p => p.PayType == (int)ECodeTypePay.Cash).PaySum = cash.Value;
            pay.BeginInvoke(new Action(pay.AcceptButton.PerformClick));
            return true;
        };
    }
}
