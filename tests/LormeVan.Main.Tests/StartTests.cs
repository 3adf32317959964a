using System;
using System.IO;
using System.Text;
using LormeVan.BusinesLogic;
using LormeVan.BusinesLogic.API;
using Xunit;

namespace LormeVan.Main.Tests
{
    /// <summary>
    /// The start of the program: its arguments and the licence check that stands before the main window.
    /// One class, so the tests that change the program's static settings do not run side by side.
    /// </summary>
    [Collection("SqlServer")]
    public class StartTests : IDisposable
    {
        public StartTests()
        {
            // The program's files (licence, logs) go to a fresh per-user folder, as on a remote-desktop start.
            string home = Path.Combine(Path.GetTempPath(), "lormevan-main-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            Environment.SetEnvironmentVariable("APPDATA", home);
            CurrentSettings_v2.IsStartRDP = true;
        }

        public void Dispose()
        {
            if (File.Exists(LicenseStore.LicenseFile))
                File.Delete(LicenseStore.LicenseFile);
        }

        [Fact]
        public void LicenceCheck_WithoutLicenceFile_Refuses()
        {
            Assert.False(File.Exists(LicenseStore.LicenseFile));

            Assert.False(LicenseAPI.CheckLicense());
            Assert.False(LicenseInfo.IsStatus);
            Assert.Equal(string.Empty, LicenseInfo.Type);
        }

        [Fact]
        public void LicenceCheck_WithKey_RefusesWhenTheLicenceServerDoesNotConfirmIt()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(LicenseStore.LicenseFile));
            File.WriteAllText(LicenseStore.LicenseFile, "any-key", Encoding.UTF8);

            Assert.False(LicenseAPI.CheckLicense());
            Assert.False(LicenseInfo.IsStatus);
            Assert.Contains("Сервер лицензий недоступен", File.ReadAllText(Paths.PathDataApp + @"Logs\" + DateTime.Now.ToString("yyyy-MM-dd") + ".log"));
        }
    }
}
