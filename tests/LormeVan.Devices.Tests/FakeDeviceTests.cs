using System.Linq;
using System.Windows.Forms;
using DorroTra.FP.FakeDevice;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using LormeVan.DeviceManager.Models.Devices_v3;
using Xunit;

namespace LormeVan.Devices.Tests
{
    [Collection("Devices")]
    public class FakeDeviceTests
    {
        /// <summary>Answers the fake device's dialog with the given outcome code as soon as it opens.</summary>
        private static Timer Answer(int code)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.OfType<FFakeCodes>().FirstOrDefault();
                if (dialog == null) return;
                timer.Stop();
                dialog.resultCode = code;
                dialog.Close();
            };
            timer.Start();
            return timer;
        }

        private static FakeDevice Device(Scripts.DataTemplate data)
        {
            var printer = new PrinterDevice { GUID = "fake", Name = "Фиктивная касса", GroupID = EDeviceType.FiscalPrinter, Driver = (int)EModelDevice.Custom };
            return new FakeDevice(new FiscalPrinterContext(null, data, printer));
        }

        public FakeDeviceTests()
        {
            AppLogs.ShowMessage = (message, status) => { };
            CurrentSettings_v2.ActiveUser = new User_v3 { PrintName = "Кассир" };
        }

        [Fact]
        public void FiscalReceiptIsPrintedWhenTheDeviceAnswersSuccess()
        {
            var data = new Scripts.DataTemplate { Response = "печать", opData = new OperationData { TypeOperation = (int)ECodeOperationType.Sale } };
            using (Answer(0))
            using (var device = Device(data))
                Assert.True(device.Print(EPrintTypeCode.Fiscal));
            Assert.Equal("Фиктивная касса", data.DeviceName);
        }

        [Fact]
        public void NoConnectionFailsThePrintWithItsMessage()
        {
            var data = new Scripts.DataTemplate { Response = "печать", opData = new OperationData { TypeOperation = (int)ECodeOperationType.Sale } };
            using (Answer(1))
            using (var device = Device(data))
                Assert.False(device.Print(EPrintTypeCode.Fiscal));
            Assert.Contains("Нет связи", data.Response);
        }
    }
}
