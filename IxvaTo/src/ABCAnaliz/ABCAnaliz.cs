namespace IxvaTo.ABCAnaliz
{
    /// <summary>
    /// One row of the ABC report as GetDataABC selects it: sales of one good, its share of the
    /// total and its class (A, B or C) by quantity and by sum.
    /// </summary>
    public class ABCAnaliz
    {
        public string GoodCode { get; set; }
        public string GoodName { get; set; }
        public decimal SalesQuantity { get; set; }
        public decimal PercentFromSalesQuantity { get; set; }
        public decimal AllSalesQuantity { get; set; }
        public string AbcQuantity { get; set; }
        public decimal SalesPriceOut { get; set; }
        public decimal PercentFromSalesPriceOut { get; set; }
        public decimal AllSalesPriceOut { get; set; }
        public string AbcSalesPriceOut { get; set; }
        public decimal? RealQuantity { get; set; }
    }
}
