using System;
using System.IO;
using System.Linq;
using System.Reflection;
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
    /// The till's texts that Lang values give with the numbers the till formats into them.
    /// </summary>
    [Collection("SqlServer")]
    public class TillTextsTests
    {
        private readonly SqlServerFixture sql;

        public TillTextsTests(SqlServerFixture sql)
        {
            this.sql = sql;
        }

        private static object Field(object owner, string name) =>
            owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

        [Fact]
        public void TotalsLabel_ShowsQuantityAndSumsOfTheReceipt()
        {
            // Program.Main's start behind the licence check, with the till as the start module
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
                login.AcceptButton.PerformClick();
                Assert.Equal(DialogResult.OK, login.DialogResult);
            }
            TeltaRexData.LoadConfiguration();

            // A good as the goods catalogue's card makes it: code, name, print name, barcode, purchase and sale price
            var good = new Good_v2 { GroupID = 1, PriceGroupID = 2 };
            good.GoodProperty = new GoodProperty(good, good.Properties);
            using (var card = new FGoodsEdit(good, new BindingSource(), CurrentSettings_v2.dsGlobalData) { TypeChange = 1 })
            {
                card.Show();
                var fields = card.Controls.OfType<TableLayoutPanel>().Single().Controls.Cast<Control>().Where(c => !(c is Label)).ToList();
                object[] typed = { "1", "Молоко 1л", "Молоко 1л", "4600000000015", 60m, 89.90m };
                for (int i = 0; i < typed.Length; i++)
                {
                    if (fields[i] is NumericUpDown number) number.Value = (decimal)typed[i];
                    else fields[i].Text = (string)typed[i];
                }
                ((Button)card.AcceptButton).PerformClick();
                Assert.Equal(DialogResult.OK, card.DialogResult);
            }
            TeltaRexData.LoadGoods();

            // RunShop as Program.Main calls it; the good is scanned twice, then the till is closed
            string totals = null, thrown = "";
            int step = 0;
            var started = DateTime.Now;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var question = Application.OpenForms.OfType<Form>().FirstOrDefault(f => f.Visible && f.Controls["lblText"]?.Text.Contains("закрыть фронт") == true);
                if (question != null) question.DialogResult = DialogResult.Yes;
                var till = Application.OpenForms.OfType<FShopStatic>().FirstOrDefault();
                if (till == null || step > 2) return;
                if (DateTime.Now - started > TimeSpan.FromSeconds(30))
                {
                    step = 3;
                    till.BeginInvoke(new Action(till.Close));
                    return;
                }
                if (step < 2)
                {
                    var search = (Control)Field(till, "tbSearch");
                    search.Text = "4600000000015";
                    till.GetType().GetMethod("tbSearch_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(till, new object[] { search, new KeyEventArgs(Keys.Enter) });
                    step++;
                }
                else if (((Control)Field(till, "lblTotal")).Text == "179.80")
                {
                    totals = ((Control)Field(till, "lblTotaQuantity")).Text;
                    step++;
                    till.BeginInvoke(new Action(till.Close));
                }
            };
            System.Threading.ThreadExceptionEventHandler handler = (s, e) => thrown += e.Exception;
            Application.ThreadException += handler;
            try
            {
                timer.Start();
                typeof(Program).GetMethod("RunShop", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { false, false });
            }
            finally
            {
                Application.ThreadException -= handler;
                timer.Dispose();
            }

            Assert.True(thrown == "", thrown + sql.Messages);
            Assert.Equal("Всего кол-во: 2.00\nБез скидки: 179.80\nСкидка: 0.00", totals);
        }
    }
}
