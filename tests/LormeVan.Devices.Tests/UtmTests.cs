using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using Xunit;

namespace LormeVan.Devices.Tests
{
    [Collection("Devices")]
    public class UtmTests
    {
        public UtmTests()
        {
            AppLogs.ShowMessage = (message, status) => { };
            CurrentSettings_v2.ActiveUser = new User_v3 { PrintName = "Кассир" };
        }

        [Fact]
        public async Task ChequeCarriesOnlyTheBottlesOfThePrintGroup()
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();

            var http = new HttpListener();
            http.Prefixes.Add("http://127.0.0.1:" + port + "/");
            http.Start();
            Task<string> received = Task.Run(() =>
            {
                var context = http.GetContext();
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    body = reader.ReadToEnd();
                byte[] reply = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"UTF-8\"?><A><url>https://check.egais.ru?id=1</url><sign>ABCDEF</sign><ver>2</ver></A>");
                context.Response.ContentType = "text/xml";
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
                return body;
            });

            var details = new DataTable("Details");
            details.Columns.Add("GroupID", typeof(int));
            details.Columns.Add("PropertyType", typeof(string));
            details.Columns.Add("CodeAP", typeof(string));
            details.Columns.Add("Mark", typeof(string));
            details.Columns.Add("PriceOut", typeof(decimal));
            details.Columns.Add("Volume", typeof(string));
            details.Rows.Add(1, "1", "200", "MARK-GROUP-ONE", 500m, "0.5");
            details.Rows.Add(2, "1", "200", "MARK-GROUP-TWO", 700m, "0.7");
            var ds = new DataSet();
            ds.Tables.Add(details);

            var data = new Scripts.DataTemplate
            {
                TypeOperation = (int)ECodeOperationType.Sale,
                PrintGroups = "[GroupID] IN (1)",
                HostUTM = "127.0.0.1:" + port,
                Organization = new Organization_v2 { IdentityNumber = "7700000000", TaxNumber = "770001001", PrintName = "Магазин", Address = "Москва" },
                DeviceSerialNumber = "123",
                ReceiptNumber = 1,
                ShiftNumber = 1,
                dsDetails = ds,
            };

            bool sent = UTM.SendCheque(ref data);
            string body = await received;
            http.Stop();

            Assert.True(sent);
            Assert.Contains("MARK-GROUP-ONE", body);
            Assert.DoesNotContain("MARK-GROUP-TWO", body);
        }
    }
}
