/*
 * One price change of a good in a price group. The difference and the multi-line Details text are
 * computed from the old and new prices.
 */
using System;
using System.Data.SqlClient;

namespace LormeVan.BusinesLogic.Goods
{
	public class HistoryPrices
	{
		public DateTime DateOperation { get; set; }
		public string DocNumber { get; set; }
		public string PriceGroupName { get; set; }
		public decimal OldPrice { get; set; }
		public decimal NewPrice { get; set; }
		/// <summary>
		/// The setter does nothing, so the value always follows the prices. For example, old 100
		/// and new 120 give 20.
		/// </summary>
		public decimal DiffPricePrice { get => NewPrice - OldPrice; private set { } }
		public string Details { get => $"{PriceGroupName}\nСтарая цена: {OldPrice}\nНовая цена: {NewPrice}\nРазница: {DiffPricePrice}"; private set { } }
		public string Note { get; set; }
	}
}
