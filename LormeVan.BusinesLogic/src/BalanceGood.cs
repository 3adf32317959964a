/*
 * Plain data holder pairing an operation date and name with a text value and a decimal quantity,
 * all freely settable.
 */
using System;


namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Структура показывающая остатки товара
    /// </summary>
    public class BalanceGood
    {
        public System.DateTime DateOperation { get; set; }
        public string BalanceText { get; set; }
        public string OpName { get; set; }
        public decimal Quantity { get; set; }
        public BalanceGood ()
        {

        }
    }
}
