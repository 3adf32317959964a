/*
 * Maps numeric operation type codes to display names for selection lists. Most names come from
 * Translate_v2 by enum name, and the cash orders, the book of income and expenses, and the two
 * transfer entries take fixed Lang resources. The codes are not contiguous: 101 is the same code
 * that OperationHelper.AddRowPriceChange writes, and 7 appears here while AddRowTransfer also
 * writes 8.
 */
using System.Collections.Generic;
using ZalvaLio.Models;
using LormeVan.Resources;

namespace LormeVan.BusinesLogic
{
	/// <summary>
	/// Класс который показывает все типы операций
	/// </summary>
	public class OperationType
	{
		/// <summary>Номер ещё не сохранённого документа (OperationData.CurrentDoc)</summary>
		public const int New = 0;

		//Занесение списка операций
		private static List<ItemSimple> all;

		/// <summary>
		/// The list is built on first read and cached in the static field, so every later call
		/// returns the same instance with the names resolved at that first access.
		/// </summary>
		public static List<ItemSimple> All => all ?? (all = new List<ItemSimple>
		{
			new ItemSimple(1, Translate_v2.Get(ECodeOperationType.Purchase.ToString())),
			new ItemSimple(2, Translate_v2.Get(ECodeOperationType.Sale.ToString())),
			new ItemSimple(22, Translate_v2.Get(ECodeOperationType.ReserveSale.ToString())),
			new ItemSimple(3, Translate_v2.Get(ECodeOperationType.Waste.ToString())),
			new ItemSimple(4, Translate_v2.Get(ECodeOperationType.Inventory.ToString())),
			new ItemSimple(5, Translate_v2.Get(ECodeOperationType.Production.ToString())),
			new ItemSimple(7, Translate_v2.Get(ECodeOperationType.Transfer.ToString())),
			new ItemSimple(11, Translate_v2.Get(ECodeOperationType.WriteOff.ToString())),
			new ItemSimple(12, Translate_v2.Get(ECodeOperationType.RequestSupplier.ToString())),
			new ItemSimple(13, Translate_v2.Get(ECodeOperationType.Invoice.ToString())),
			new ItemSimple(19, Translate_v2.Get(ECodeOperationType.OrderClient.ToString())),
			new ItemSimple(24, Translate_v2.Get(ECodeOperationType.Cutting.ToString())),
			new ItemSimple(34, Translate_v2.Get(ECodeOperationType.RefundClient.ToString())),
			new ItemSimple(39, Translate_v2.Get(ECodeOperationType.RefundSupplier.ToString())),
			new ItemSimple(101, Translate_v2.Get(ECodeOperationType.PriceChange.ToString())),
			new ItemSimple(102, Lang.ПриходныйКассовыйОрдер),
			new ItemSimple(103, Lang.РасходныйКассовыйОрдер),
			new ItemSimple(104, Lang.КУДиР),
			new ItemSimple(105, Translate_v2.Get(ECodeOperationType.Banquet.ToString())),
			new ItemSimple(77, Lang.ЕГАИСПеремещениеСОбъекта),
			new ItemSimple(88, Lang.ЕГАИСПеремещениеНаОбъект)
		});
	}
}
