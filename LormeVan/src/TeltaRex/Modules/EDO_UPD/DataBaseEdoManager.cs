using LormeVan.TeltaRex.Modules.ImportExcel;

namespace LormeVan.TeltaRex.Modules.EDO_Platforma
{
    /// <summary>
    /// Записи базы для документов ЭДО
    /// </summary>
    public static class DataBaseEdoManager
    {
        /// <summary>ID группы с этим именем в таблице групп (верхний уровень); группа создаётся, если её нет</summary>
        public static int GetGroupID(string tableName, string name) => DbManagerImportExcel.GetGroupID(name, tableName);
    }
}
