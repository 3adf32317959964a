/*
 * Describes one history entry of a document and turns its numeric status into display text.
 * GetStatus uses the Type code to choose which status enumeration StatusInt is cast to, then
 * returns that enumeration's description.
 */
using System;
using System.Windows.Forms;

namespace LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid
{
	public class HistoryDoc
	{
		public int Type { get; set; }

		public int StatusInt { get; set; }

		public int DocEditID { get; set; }
		
		public string Status { get; set; }

		public DateTime DatetimeEdit { get; set; }

		public string GetStatus()
		{
			// Type codes without a case here, such as 1, 2 or 13, skip every branch and return
			// this empty string.
			var status = string.Empty;
			switch (Type)
			{
				case 0:
				case 16:
					// The same StatusInt reads differently by Type: 2 under Type 0 is a StatusTTN
					// value, under Type 5 a StatusReturn value.
					status = EnumerationStatus.GetDescription((EnumerationStatus.StatusTTN)StatusInt);
					break;
				case 3:
				case 4:
					status = EnumerationStatusTransferReg.GetDescription((EnumerationStatusTransferReg.StatusActTransferReg)StatusInt);
					break;
				case 5:
				case 8:
				case 17:
					status = EnumerationStatus.GetDescription((EnumerationStatus.StatusReturn)StatusInt);
					break;
				case 6:
				case 7:
				case 11:
				case 12:
					status = EnumerationStatusActWriteCharge.GetDescription((EnumerationStatusActWriteCharge.StatusActWriteCharge)StatusInt);
					break;
				case 9:
					status = EnumerationStatusNotProceesed.GetDescription((EnumerationStatusNotProceesed.StatusNotProcessed)StatusInt);
					break;
				case 10:
					status = EnumerationStatusNotProceesed.GetDescription((EnumerationStatusNotProceesed.StatusReAnswer)StatusInt);
					break;
			}
			return status;
		}

	}
}
