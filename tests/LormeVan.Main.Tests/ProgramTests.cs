using LormeVan.BusinesLogic;
using Xunit;

namespace LormeVan.Main.Tests
{
    /// <summary>
    /// The start's arguments, read into the program's settings before anything else runs.
    /// </summary>
    [Collection("SqlServer")]
    public class ProgramTests
    {
        [Fact]
        public void Arguments_SetTheStartSettings()
        {
            CurrentSettings_v2.AppConfigName = string.Empty;
            CurrentSettings_v2.IsPriceChecker = false;
            CurrentSettings_v2.IsTelraTix = false;

            Program.PreparingArguments(new[] { "-App2", "/RDP", "-PriceChecker", "TelraTix" });

            Assert.Equal("app2", CurrentSettings_v2.AppConfigName);
            Assert.Equal("app2.json", AppSettings.configFile_v2);
            Assert.True(CurrentSettings_v2.IsStartRDP);
            Assert.True(CurrentSettings_v2.IsPriceChecker);
            Assert.True(CurrentSettings_v2.IsTelraTix);
            Assert.False(string.IsNullOrEmpty(CurrentSettings_v2.SoftwareVersion));

            CurrentSettings_v2.AppConfigName = string.Empty;
            CurrentSettings_v2.IsPriceChecker = false;
            CurrentSettings_v2.IsTelraTix = false;
        }
    }
}
