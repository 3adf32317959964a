namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Откуда загружается справочник товаров (TeltaRexData.LoadGoods)
    /// </summary>
    public enum ELoadMethod
    {
        /// <summary>Из базы данных программы</summary>
        Local,
    }

    /// <summary>
    /// Ключи настроек (Configuration), читаемые по имени члена
    /// </summary>
    public enum ConfigParams
    {
        /// <summary>Режимы импорта из Excel: 0 - все, 1 - добавление, 2 - замена, 3 - пропуск</summary>
        ImportExcelType,
    }

    /// <summary>
    /// Виды документов кассовой книги (OperationData.TypeOperation)
    /// </summary>
    public static class operation_type
    {
        /// <summary>Приход</summary>
        public const int doc_in = (int)ECodeOperationType.Purchase;
    }

    public sealed partial class TeltaRexData
    {
        /// <summary>
        /// Признак предмета расчёта строки кассового документа (Good_v2.GoodFPTypes)
        /// </summary>
        public enum operTypeBetweenPayType
        {
            good = 1,
            service = 4,
        }
    }
}
