using System.Collections.Generic;
using LormeVan.BusinesLogic;

namespace LormeVan.TeltaRex.Modules.ImportExcel
{
    public partial class FImportExcel
    {
        /// <summary>
        /// Вид импорта (rbSelect) и его свойство в ClassSettings
        /// </summary>
        private const string settingsFile = "FImportExcel.ClassSettings";

        private static readonly Dictionary<string, string> settingsNames = new Dictionary<string, string>
        {
            { nameof(rbGoods), nameof(ClassSettings.CreateGoods) },
            { nameof(rbOperations), nameof(ClassSettings.CreateOperations) },
            { nameof(rbOperationsShorts), nameof(ClassSettings.CreateShortsOperations) },
            { nameof(rbAlcoGoods), nameof(ClassSettings.CreateAlcoGoods) },
            { nameof(rbAttributes), nameof(ClassSettings.CreateAttributes) },
            { nameof(rbPartners), nameof(ClassSettings.CreatePartners) },
            { nameof(rbExcise), nameof(ClassSettings.CreateExcise) },
            { nameof(rbPartnerBonuses), nameof(ClassSettings.CreatePartnerBonuses) },
            { nameof(rbPartnerOborot), nameof(ClassSettings.CreatePartnerOborot) },
        };

        /// <summary>
        /// Загрузка сохранённых настроек выбранного вида импорта в CreateTables.dtCollection
        /// </summary>
        /// <returns>false - сохранённых настроек нет</returns>
        private bool DeserializingSettings()
        {
            if (!settingsNames.TryGetValue(rbSelect, out string name)) return false;
            if (!Serializing_v2.Load(settingsFile, out ClassSettings settings) || settings == null) return false;

            object data = typeof(ClassSettings).GetProperty(name).GetValue(settings);
            if (data == null) return false;

            CreateClasses.FillDataTableFromClass(data, CreateTables.dtCollection);
            return true;
        }

        /// <summary>
        /// Сохранение настроек выбранного вида импорта из CreateTables.dtCollection
        /// </summary>
        private void SerializingSettings()
        {
            if (!settingsNames.TryGetValue(rbSelect, out string name)) return;
            if (!Serializing_v2.Load(settingsFile, out ClassSettings settings) || settings == null) settings = new ClassSettings();

            var property = typeof(ClassSettings).GetProperty(name);
            object data = System.Activator.CreateInstance(property.PropertyType);
            CreateClasses.FillClassFromDataTable(data, CreateTables.dtCollection);
            property.SetValue(settings, data);

            Serializing_v2.Save(settingsFile, settings);
        }
    }
}
