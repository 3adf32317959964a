/*
 * Plain record of one price change with its date, document number and price group; the difference
 * and the multi-line summary are worked out from both prices on every read.
 */
using System;


namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Структура показывающая историю изменения цены
    /// </summary>
    public class HistoryPrices
    {
        public System.DateTime DateOperation { get; set; }
        public string DocNumber { get; set; }
        public string PriceGroupName { get; set; }
        public decimal OldPrice { get; set; }
        public decimal NewPrice { get; set; }
        public decimal DiffPricePrice
        {
            // Positive when the price rose, for example old 100 and new 120 give 20.
            get { return NewPrice - OldPrice; }
            private set { }
        }
        public string Details
        {
            get { return string.Format("{0}\nСтарая цена: {1}\nНовая цена: {2}\nРазница: {3}", PriceGroupName, OldPrice, NewPrice, DiffPricePrice); }
            private set { }
        }
        public string Note { get; set; }
        public HistoryPrices()
        {

        }
    }
}
