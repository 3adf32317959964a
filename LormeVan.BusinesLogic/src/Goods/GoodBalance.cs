/*
 * Data holder for one operation in a good's balance history: its date, operation name, quantity
 * and text.
 */
using System;

namespace LormeVan.BusinesLogic.Goods
{
    public class GoodBalance
    {
        public DateTime DateOperation { get; set; }
        public string BalanceText { get; set; }
        public string OpName { get; set; }
        public decimal Quantity { get; set; }
    }
}
