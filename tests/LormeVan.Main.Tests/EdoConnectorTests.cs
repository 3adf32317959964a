using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CylaRen;
using CylaRen.Methods;
using EdoOperators;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using LormeVan.Tests;
using LormeVan.UI;
using Xunit;

namespace LormeVan.Main.Tests
{
    /// <summary>
    /// The EDO menu of the main window: the connector (037) with the EDO device it reads (Devices_v2, group EDO),
    /// against the operators' stand-in (stubs/EdoOperators).
    /// </summary>
    [Collection("SqlServer")]
    public class EdoConnectorTests : IDisposable
    {
        private readonly SqlServerFixture sql;
        private readonly EdoOperatorsServer edo = new EdoOperatorsServer();

        public EdoConnectorTests(SqlServerFixture sql)
        {
            this.sql = sql;
            urlEdo.PlatformaUrl = edo.Url + "platforma/";
            urlEdo.CttByUrl = edo.Url + "cttby/";
            edo.Accounts.Add(new Account { Operator = "platforma", Certificate = "AA11", Box = "box-seller", Name = "ООО Продавец", Inn = "7701000001" });
            edo.Accounts.Add(new Account { Operator = "platforma", Certificate = "BB22", Box = "box-buyer", Name = "ООО Покупатель", Inn = "7702000002" });
            edo.Accounts.Add(new Account { Operator = "cttby", Login = "seller", Password = "right", Box = "BY100", OrgId = 100, Name = "ООО Бел", UserName = "Иван" });
        }

        public void Dispose() => edo.Dispose();

        /// <summary>The device list holds one EDO device (or none) of the first store, as the device editor saves it.</summary>
        internal static void EdoDevice(EDOProvider provider, string certificate = null, string box = null, string login = null, string password = null)
        {
            Devices_v2.AllDevices.Clear();
            if (provider != EDOProvider.None)
                Devices_v2.AllDevices.Add(new Devices_v2
                {
                    Name = "ЭДО " + provider,
                    GroupID = EDeviceType.EDO,
                    Status = true,
                    EDOProvider = ((int)provider).ToString(),
                    EDOSert = certificate,
                    EDOGuid = box,
                    EDOLogin = login,
                    EDOPassword = password,
                    ObjectID = 1,
                });
            Devices_v2.Save();
            CurrentSettings_v2.UsedEDO = string.Empty;
            CurrentSettings_v2.EDOCertificate = string.Empty;
        }

        internal static Timer When<T>(Action<T> action) where T : Form
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<T>().FirstOrDefault();
                if (form == null || !form.Visible) return;
                timer.Stop();
                action(form);
            };
            timer.Start();
            return timer;
        }

        internal static object Call(object target, string method, params object[] args)
            => target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args);

        [Fact]
        public void EdoMenu_OpensTheConnectorWithAnEdoDevice_AndRefusesWithoutOne()
        {
            MainWindowTests.StartProgram(sql);
            CurrentSettings_v2.Country = 0;
            using (var form = new FMain_v2())
            {
                Assert.Equal("", MainWindowTests.ThrownWhile(form.Show));

                EdoDevice(EDOProvider.None);
                int seen = sql.Messages.Length;
                using (When<FDictionaryDevices>(list => list.Close()))
                    Assert.Equal("", MainWindowTests.ThrownWhile(() => Call(form, "tsmiEDO_Click", form, EventArgs.Empty)));
                Assert.Null(MainWindowTests.Find<fEDOConnectorMain>(form));
                Assert.Contains("не настроена работа с ЭДО", sql.Messages.Substring(seen));

                EdoDevice(EDOProvider.Platform, "AA11", "box-seller");
                Assert.Equal("", MainWindowTests.ThrownWhile(() => Call(form, "tsmiEDO_Click", form, EventArgs.Empty)));
                var connector = MainWindowTests.Find<fEDOConnectorMain>(form);
                Assert.NotNull(connector);
                Assert.Equal("ЭДО Platform", ((Label)connector.Controls.Find("lblSelectedEDO", true)[0]).Text);
                Assert.Equal("box-seller", ((Label)connector.Controls.Find("lblIDClients", true)[0]).Text);
                form.Close();
            }
        }
    }
}
