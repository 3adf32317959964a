using LormeVan.BusinesLogic;

namespace LormeVan.UI.Dictionaries.FormsEdit
{
    /// <summary>
    /// Справочник, который открывает редактор крана (FDictionary.TypeData)
    /// </summary>
    public enum EDictType
    {
        Goods = ECodeDataType.Goods,
        Object = ECodeDataType.Objects,
    }

    /// <summary>
    /// Режим справочника (FDictionary.TypeChange)
    /// </summary>
    public enum ETypeOperationsOnData
    {
        /// <summary>Выбор записи: выбранные строки в selectedItems</summary>
        SelectedRow = 5,
    }
}
