using System;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Xml.Linq;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using LormeVan.Tests;
using LormeVan.UI;
using TaldaVio;
using Vetis;
using Xunit;

namespace LormeVan.Main.Tests
{
    /// <summary>
    /// The VETIS window (FMain_v2's menu "ВЕТИС") with the VETIS device of the device list, against the Mercury stand-in
    /// (stubs/Vetis) that the appSetting VetisApiUrl names.
    /// </summary>
    [Collection("SqlServer")]
    public class VetisTests
    {
        private readonly SqlServerFixture sql;

        public VetisTests(SqlServerFixture sql)
        {
            this.sql = sql;
            // as LormeVan.exe.config sets it for the program (Mono's two connections a host; three clients here)
            ServicePointManager.DefaultConnectionLimit = int.MaxValue;
        }

        /// <summary>The stand-in on a free port, with one certificate issued today to the enterprise "company-guid"</summary>
        private static VetisServer StartStandIn()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var server = new VetisServer("127.0.0.1:" + port, XElement.Parse($@"
                <vetis apiKey='api-key' login='api-user' password='api-password' issuerId='issuer-1'>
                  <unit uuid='unit-kg' name='кг' />
                  <businessEntity uuid='be-supplier' name='ООО Мясокомбинат' />
                  <vetDocument uuid='vd-1' issueDate='{DateTime.Today:yyyy-MM-dd}' status='CONFIRMED' consignee='company-guid'
                               consignor='be-supplier' product='Говядина' volume='120.5' unit='unit-kg' waybill='ТН-17' />
                </vetis>"));
            // as the appSetting VetisApiUrl of LormeVan.exe.config sets it for the program (the test host does not read that file)
            VetisGlobal.ApiUrl = server.Url;
            return server;
        }

        /// <summary>The VETIS account as FVetisEdit saves it in the device list (none: no device)</summary>
        private static void SetDevice(string apiKey)
        {
            Devices_v2.AllDevices.RemoveAll(d => d.GroupID == EDeviceType.VETIS);
            if (apiKey != null)
                Devices_v2.AllDevices.Add(new Devices_v2
                {
                    GroupID = EDeviceType.VETIS, Name = "ВЕТИС", ID = apiKey, Login = "api-user", Password = "api-password",
                    UserName = "vet-user", UserUniqueCode = "issuer-1", SerialNumber = "company-guid"
                });
        }

        /// <summary>The main window's VETIS menu, as the user clicks it; the documents of the window on its page</summary>
        private static DataGridView OpenVetis(FMain_v2 form, out FVetis vetis)
        {
            string thrown = MainWindowTests.ThrownWhile(() => ModuleWindowsTests.Press(form, "tsmiVETIS_Click"));
            Assert.True(thrown == "", thrown);
            vetis = MainWindowTests.Find<FVetis>(form);
            return (DataGridView)ModuleWindowsTests.Field(vetis, "dgvDocuments");
        }

        [Fact]
        public void IncomingCertificate_IsListed_AndAcceptingItUtilizesItAtTheService()
        {
            using (var server = StartStandIn())
            {
                MainWindowTests.StartProgram(sql);
                SetDevice("api-key");
                using (var form = new FMain_v2())
                {
                    form.Show();
                    var grid = OpenVetis(form, out FVetis vetis);
                    Assert.Equal(1, grid.Rows.Count);
                    Assert.Equal(("ООО Мясокомбинат", "Говядина", "кг", "ТН-17"), ((string)grid.Rows[0].Cells["Consignor"].Value,
                        (string)grid.Rows[0].Cells["Product"].Value, (string)grid.Rows[0].Cells["Unit"].Value, (string)grid.Rows[0].Cells["Waybill"].Value));

                    ((Button)ModuleWindowsTests.Field(vetis, "btnApply")).PerformClick();
                    Assert.Equal("UTILIZED", server.StatusOf("vd-1"));
                    Assert.Equal(0, grid.Rows.Count);
                    form.Close();
                }
            }
        }

        /// <summary>"Обновить" pressed ten times in a row: each list comes back at once with its supplier and unit</summary>
        [Fact]
        public void TenRefreshesInARow_EachListComesBackAtOnce()
        {
            using (StartStandIn())
            {
                MainWindowTests.StartProgram(sql);
                SetDevice("api-key");
                using (var form = new FMain_v2())
                {
                    form.Show();
                    var grid = OpenVetis(form, out FVetis vetis);
                    for (int i = 0; i < 10; i++)
                    {
                        var watch = System.Diagnostics.Stopwatch.StartNew();
                        ((Button)ModuleWindowsTests.Field(vetis, "btnRefresh")).PerformClick();
                        Assert.True(watch.Elapsed.TotalSeconds < 10, $"refresh {i + 1}: {watch.Elapsed}" + sql.Messages);
                        Assert.Equal(("ООО Мясокомбинат", "кг"), ((string)grid.Rows[0].Cells["Consignor"].Value, (string)grid.Rows[0].Cells["Unit"].Value));
                    }
                    form.Close();
                }
            }
        }

        [Fact]
        public void WithoutADevice_OrWithAKeyTheServiceRefuses_TheUserIsTold()
        {
            using (var server = StartStandIn())
            {
                MainWindowTests.StartProgram(sql);
                using (var form = new FMain_v2())
                {
                    form.Show();
                    SetDevice(null);
                    int seen = sql.Messages.Length;
                    OpenVetis(form, out _);
                    Assert.Contains("Не найдено активное устройство ВЕТИС", sql.Messages.Substring(seen));

                    SetDevice("wrong-key");
                    seen = sql.Messages.Length;
                    Assert.Equal(0, OpenVetis(form, out _).Rows.Count);
                    Assert.Contains("Получен отказ от ВЕТИС", sql.Messages.Substring(seen));
                    Assert.Contains("Неверный ключ API", sql.Messages.Substring(seen));
                    Assert.Equal("CONFIRMED", server.StatusOf("vd-1"));
                    form.Close();
                }
            }
        }
    }
}
