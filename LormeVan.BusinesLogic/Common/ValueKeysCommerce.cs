namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Значения типов документов торговли, как их называет фронт (FShopStatic)
    /// </summary>
    public static class ValueKeysCommerce
    {
        public enum TypeDocument
        {
            /// <summary>Расходный кассовый чек (тип операции по умолчанию окна расходного чека)</summary>
            Receipt = ECodeOperationType.Expense,
            /// <summary>Переоценка</summary>
            PriceChange = ECodeOperationType.PriceChange,
        }
    }
}
