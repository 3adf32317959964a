using System.Collections.Generic;
using System.IO;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using LormeVan.DeviceManager.Models.Devices_v3;
using Xunit;

namespace LormeVan.Devices.Tests
{
    [Collection("Devices")]
    public class DigiCsvTests
    {
        [Fact]
        public void AShortBarcodeIsSkippedAndTheOtherGoodsAreWritten()
        {
            AppLogs.ShowMessage = (message, status) => { };
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            CurrentSettings_v2.PathOffline = folder;
            var goods = new List<Good_v3>
            {
                new Good_v3 { Barcode = "123", PrintName = "Короткий" },
                new Good_v3 { Barcode = "2312345000017", PrintName = "Сыр" },
                new Good_v3 { BarcodeWeight = "2154321ww.wwwc", PrintName = "Весовой" },
            };

            using (var scale = new Digi_CSV(new ScaleDevice { Name = "Digi" }))
            {
                scale.Inizialization(goods);
                Assert.True(scale.LoadGoodsScale());
            }

            string[] files = Directory.GetFiles(folder, "SMImport*.dat");
            Assert.Single(files);
            string text = File.ReadAllText(files[0], System.Text.Encoding.GetEncoding(1251));
            // a piece good is type 1, a weighed one type 0
            Assert.Contains("A;12345;2312345.;0,00;1;", text);
            Assert.Contains("A;54321;2154321.;0,00;0;", text);
            Directory.Delete(folder, true);
        }
    }
}
