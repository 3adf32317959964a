using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace LormeVan.BusinesLogic
{
    public static partial class AppSettings
    {
        /// <summary>
        /// Файл настроек в Paths.PathDataApp: App.json или [AppConfigName].json
        /// </summary>
        static public string configFile_v2 => string.IsNullOrWhiteSpace(CurrentSettings_v2.AppConfigName) ? "App.json" : CurrentSettings_v2.AppConfigName + ".json";

        /// <summary>
        /// Резервная копия файла настроек
        /// </summary>
        static public string backupConfigFile_v2 => "Backup_" + configFile_v2;

        /// <summary>
        /// Загружает App.json в CurrentSettings_v2.All и DictSettings, дополняя его настройками по умолчанию,
        /// и переносит значения в статические свойства CurrentSettings_v2. Файла нет - создаётся из настроек по умолчанию.
        /// </summary>
        /// <returns>True - настройки загружены (и при необходимости сохранены)</returns>
        static public bool IsConfigExists()
        {
            try
            {
                string path = Paths.PathDataApp + configFile_v2;
                List<Setting> settings = new List<Setting>();
                if (File.Exists(path))
                    settings = JsonConvert.DeserializeObject<List<Setting>>(File.ReadAllText(path)) ?? new List<Setting>();

                bool isSave = !File.Exists(path);
                foreach (Setting setting in settings)
                {
                    // Тип значения в файле не хранится: берётся из настройки по умолчанию
                    Setting defaultSetting = Setting.DefaultSettings.FirstOrDefault(s => s.Name == setting.Name);
                    if (defaultSetting != null)
                    {
                        setting.Type = defaultSetting.Type;
                        setting.Group = defaultSetting.Group;
                    }
                }
                foreach (Setting defaultSetting in Setting.DefaultSettings)
                {
                    if (settings.Any(s => s.Name == defaultSetting.Name))
                        continue;
                    settings.Add(new Setting(defaultSetting.Sort, defaultSetting.Name, defaultSetting.Value, defaultSetting.Type, defaultSetting.Group));
                    isSave = true;
                }

                CurrentSettings_v2.All = settings;
                Setting.GetSort();
                CurrentSettings_v2.DictSettings = CurrentSettings_v2.All.GroupBy(s => s.Name).ToDictionary(g => g.Key, g => g.First().Value);
                foreach (Setting setting in CurrentSettings_v2.All)
                    GlobalCommon.SetStaticVariable(setting.Name, setting.Value);

                if (isSave)
                {
                    Directory.CreateDirectory(Paths.PathDataApp);
                    return Setting.Save();
                }
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [AppSettings.IsConfigExists]", ELogStatus.Critical, false, true);
                return false;
            }
        }
    }
}
