/*
 * Plain data holders for fiscal receipt correction and refund details, with no logic of their own.
 */
using System;

namespace LormeVan.BusinesLogic
{
	public class ReceiptCorrection
	{
		public int Type { get; set; }

		public DateTime Date { get; set; }

		public string FiscalSign { get; set; } = string.Empty;

		public string Number { get; set; } = string.Empty;
	}

	public class ReceiptRefund
	{
		public string Number { get; set; } = string.Empty;

		public DateTime DateTime { get; set; } = DateTime.Now;

		public decimal TotalSum { get; set; }

		public string FiscalSign { get; set; } = string.Empty;

		public string DeviceId { get; set; } = string.Empty;

		/// <summary>
		/// This has no initializer, so it stays null until set, unlike the other string properties.
		/// </summary>
		public string DateTimeString { get; set; }
	}
}
