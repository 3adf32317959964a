// Members that the label manager (FLabelManager) uses and 017 lacks (written from the callers).
namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Количество этикеток на позицию: индекс списка cbQuantityLabels менеджера этикеток
    /// (FormLabelManager.TypeQuantityPrint хранит этот же индекс)
    /// </summary>
    public enum ETypeQuantityPrint
    {
        /// <summary>
        /// По одной на позицию
        /// </summary>
        One = 0,
        /// <summary>
        /// Указанное количество (колонка ForPrint)
        /// </summary>
        ForPrint = 1,
        /// <summary>
        /// The same mode under the name the goods path uses
        /// </summary>
        Pack = ForPrint,
        /// <summary>
        /// По наличию (колонка Quantity)
        /// </summary>
        Quantity = 2,
    }

    /// <summary>
    /// Режим открытия справочника (FDictionary.TypeChange)
    /// </summary>
    public enum ETypeChangeDataDictionary
    {
        /// <summary>
        /// Выбор нескольких записей: FDictionary in selection mode (TypeChange 5), the chosen records in selectedItems
        /// </summary>
        MultipleUpDown = 5,
    }
}
