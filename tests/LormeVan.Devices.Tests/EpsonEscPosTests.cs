using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using Xunit;
using TemplateReceipt = LormeVan.DeviceManager.TemplateReceipt;
using TemplateRow = LormeVan.DeviceManager.TemplateRow;

namespace LormeVan.Devices.Tests
{
    [Collection("Devices")]
    public class EpsonEscPosTests
    {
        public EpsonEscPosTests()
        {
            AppLogs.ShowMessage = (message, status) => { };
            CurrentSettings_v2.ActiveUser = new User_v3 { PrintName = "Кассир" };
        }

        [Fact]
        public async Task ReceiptIsSentToTheNetworkPrinterInCp866()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Task<byte[]> received = Task.Run(() =>
            {
                using (var client = listener.AcceptTcpClient())
                using (var stream = client.GetStream())
                using (var buffer = new MemoryStream())
                {
                    stream.CopyTo(buffer);
                    return buffer.ToArray();
                }
            });

            var device = new Devices_v2 { Name = "Epson", ConnectType = 1, IPPort = "127.0.0.1:" + port };
            var template = new TemplateReceipt
            {
                Name = "Чек",
                Header = new List<TemplateRow> { new TemplateRow { Line = "ЧЕК ПРОДАЖИ" } },
                Detail = new List<TemplateRow>(),
                Footer = new List<TemplateRow> { new TemplateRow { Line = "Спасибо" } },
            };
            var data = new Scripts.DataTemplate { PrintGroups = string.Empty };

            bool printed;
            using (var printer = new EpsonEscPos(device, data, template, 57))
                printed = printer.Print();
            byte[] bytes = await received;
            listener.Stop();

            Assert.True(printed);
            Assert.Equal(new byte[] { 0x1B, 0x74, 17 }, bytes.Take(3).ToArray());
            string text = Encoding.GetEncoding(866).GetString(bytes);
            Assert.Contains("ЧЕК ПРОДАЖИ", text);
            Assert.Contains("Спасибо", text);
        }

        [Fact]
        public void UnreachablePrinterFailsWithResponse()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            var data = new Scripts.DataTemplate();
            var device = new Devices_v2 { Name = "Epson", ConnectType = 1, IPPort = "127.0.0.1:" + port };
            using (var printer = new EpsonEscPos(device, data, new TemplateReceipt { Name = "Чек" }, 57))
                Assert.False(printer.Print());
            Assert.Equal("Ошибка печати на Epson ESC/POS принтер.", data.Response);
        }

        [Fact]
        public void MissingLogoImageFailsTheReceipt()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;

            var device = new Devices_v2 { Name = "Epson", ConnectType = 1, IPPort = "127.0.0.1:" + port };
            var template = new TemplateReceipt
            {
                Name = "Чек",
                Header = new List<TemplateRow> { new TemplateRow { Line = "[Image]" + Path.Combine(Path.GetTempPath(), "нет_логотипа.bmp") } },
                Detail = new List<TemplateRow>(),
                Footer = new List<TemplateRow> { new TemplateRow { Line = "Спасибо" } },
            };
            var data = new Scripts.DataTemplate { PrintGroups = string.Empty };

            using (var printer = new EpsonEscPos(device, data, template, 57))
                Assert.False(printer.Print());
            listener.Stop();
            Assert.Equal("Ошибка печати на Epson ESC/POS принтер.", data.Response);
        }

        [Fact]
        public void PrinterIsClosedWhenTheReceiptFails()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;

            var details = new DataTable("Details");
            foreach (var column in new[] { "Code", "PrintName", "PropertyType", "CodeAP", "Quantity", "PriceOut" })
                details.Columns.Add(column);
            details.Rows.Add("1", "Хлеб", "", "", "1", null);
            var dataSet = new DataSet();
            dataSet.Tables.Add(details);
            var data = new Scripts.DataTemplate { PrintGroups = string.Empty, dsDetails = dataSet };
            var device = new Devices_v2 { Name = "Epson", ConnectType = 1, IPPort = "127.0.0.1:" + port };
            using (var printer = new EpsonEscPos(device, data, new TemplateReceipt { Name = "Чек" }, 57))
                Assert.False(printer.Print());
            using (var client = listener.AcceptTcpClient())
            {
                client.ReceiveTimeout = 2000;
                Assert.Equal(0, client.GetStream().Read(new byte[1], 0, 1));
            }
            listener.Stop();
        }
    }
}
