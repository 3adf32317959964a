using System.IO;
using System.Linq;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using LormeVan.DeviceManager.Models.Devices_v3;
using Xunit;

namespace LormeVan.Devices.Tests
{
    [Collection("Devices")]
    public class DevicesRegistryTests
    {
        public DevicesRegistryTests()
        {
            AppLogs.ShowMessage = (message, status) => { };
            // The devices file goes to a private profile (as the -RDP start puts it), not to the machine's common folder
            // that the other test runs read
            if (!CurrentSettings_v2.IsStartRDP)
            {
                System.Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "devices-tests-" + System.Guid.NewGuid().ToString("N")));
                CurrentSettings_v2.IsStartRDP = true;
            }
            Directory.CreateDirectory(Paths.PathDataApp);
            Directory.CreateDirectory(Path.GetDirectoryName(DevicesRegistry.GetDevicesJsonPath()));
            File.Delete(DevicesRegistry.GetDevicesJsonPath());
            DevicesRegistry.ReplaceAll(null);
        }

        [Fact]
        public void SavedDevicesComeBackFromDevicesJsonAsTheirOwnTypes()
        {
            DevicesRegistry.Upsert(new PrinterDevice
            {
                GUID = "fp-1", Name = "Касса", GroupID = EDeviceType.FiscalPrinter, Driver = (int)EModelDevice.Custom, Priority = 2,
                Connection = new ConnectionSettings { ConnectType = (int)EConnectType.TCP, IP = "127.0.0.1", Port = 9100 }
            });
            DevicesRegistry.Upsert(new ScaleDevice { GUID = "sc-1", Name = "Весы", Driver = (int)EModelScale.Fictitious, Priority = 1 });

            DevicesRegistry.Save();
            DevicesRegistry.AllDevices.Clear();
            DevicesRegistry.Load();

            Assert.Equal(new[] { "sc-1", "fp-1" }, DevicesRegistry.AllDevices.Select(d => d.GUID));
            var printer = DevicesRegistry.FindByGuid<PrinterDevice>("fp-1");
            Assert.Equal("127.0.0.1:9100", printer.Address);
            Assert.IsType<ScaleDevice>(DevicesRegistry.FindByGuid("sc-1"));
        }

        [Fact]
        public void DocumentWithUnknownGroupLeavesRegistryEmpty()
        {
            File.WriteAllText(DevicesRegistry.GetDevicesJsonPath(), "{\"Devices\":[{\"GroupID\":999,\"GUID\":\"x\"}]}");
            DevicesRegistry.Upsert(new ScaleDevice { GUID = "old" });

            DevicesRegistry.Load();

            Assert.Empty(DevicesRegistry.AllDevices);
        }

        [Fact]
        public void SaveAfterAFailedLoadKeepsTheDevicesFile()
        {
            string text = "{\"Devices\":[{\"GroupID\":999,\"GUID\":\"x\"}]}";
            File.WriteAllText(DevicesRegistry.GetDevicesJsonPath(), text);
            DevicesRegistry.Load();

            DevicesRegistry.Save();

            Assert.Equal(text, File.ReadAllText(DevicesRegistry.GetDevicesJsonPath()));
        }
    }
}
