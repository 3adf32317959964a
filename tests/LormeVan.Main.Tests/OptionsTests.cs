using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.Tests;
using Newtonsoft.Json.Linq;
using Xunit;

namespace LormeVan.Main.Tests
{
    /// <summary>
    /// The settings window (FOptions, "Настройки" of the main window's menu): a setting chosen and saved goes to App.json.
    /// </summary>
    [Collection("SqlServer")]
    public class OptionsTests
    {
        private readonly SqlServerFixture sql;

        public OptionsTests(SqlServerFixture sql)
        {
            this.sql = sql;
        }

        private static string AppJson => Paths.PathDataApp + AppSettings.configFile_v2;

        /// <summary>Opens the settings on their favourites page, picks the start module (its list's change handler) and presses "Сохранить и закрыть".</summary>
        private static FOptions ChooseStartModuleAndSave(int module)
        {
            var form = new FOptions(false);
            string thrown = MainWindowTests.ThrownWhile(form.Show);
            Assert.True(thrown == "", thrown);
            var startModule = form.Controls.Find("cbStartModule", true).OfType<ComboBox>().Single();
            startModule.SelectedValue = module;
            Invoke(form, "Parameter_TextChanged", startModule);
            Invoke(form, "btnSave_Click", null);
            return form;
        }

        private static void Invoke(FOptions form, string handler, object sender)
            => typeof(FOptions).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new[] { sender, EventArgs.Empty });

        [Fact]
        public void Options_SavedSetting_LandsInAppJson()
        {
            MainWindowTests.StartProgram(sql);
            string before = File.ReadAllText(AppJson);
            try
            {
                using (var form = ChooseStartModuleAndSave(100))
                    Assert.Equal(DialogResult.OK, form.DialogResult);

                var saved = JArray.Parse(File.ReadAllText(AppJson)).Single(s => (string)s["Name"] == "StartModule");
                Assert.Equal("100", (string)saved["Value"]);
                Assert.Equal(100, CurrentSettings_v2.StartModule);
            }
            finally
            {
                // The other tests start on the start page.
                File.WriteAllText(AppJson, before);
                AppSettings.IsConfigExists();
            }
        }

        [Fact]
        public void Options_WhenAppJsonCannotBeWritten_AreNotSavedAndTheUserIsTold()
        {
            MainWindowTests.StartProgram(sql);
            string before = File.ReadAllText(AppJson);
            int seen = sql.Messages.Length;
            // Something that is no file stands where the settings are first written.
            Directory.CreateDirectory(AppJson + ".tmp");
            try
            {
                using (var form = ChooseStartModuleAndSave(100))
                    Assert.NotEqual(DialogResult.OK, form.DialogResult);
            }
            finally
            {
                Directory.Delete(AppJson + ".tmp");
                AppSettings.IsConfigExists();
            }

            Assert.Equal(before, File.ReadAllText(AppJson));
            Assert.Contains("[Critical]", sql.Messages.Substring(seen));
        }
    }
}
