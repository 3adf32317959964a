namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Состояние оплаты картой, разбитой на несколько карт
    /// </summary>
    public enum EStatusMultiCardPay
    {
        None = 0,
        ApprovedPay = 1
    }

    public partial class Payment_v2
    {
        /// <summary>Название вида оплаты для печати в чеке</summary>
        public string Name { get; set; } = string.Empty;

        /// <summary>Остаток оплаты, перенесённый на следующую группу (кассу) при печати по группам</summary>
        public decimal SumGroupPay { get; set; }

        /// <summary>Оплата одной из нескольких карт</summary>
        public bool IsMultiCardPay { get; set; }

        public EStatusMultiCardPay StatusMultiCardPay { get; set; } = EStatusMultiCardPay.None;
    }
}
