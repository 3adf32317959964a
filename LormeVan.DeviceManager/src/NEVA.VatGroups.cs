using RestSharp;
using System;
using System.Windows.Forms;

namespace LormeVan.DeviceManager
{
	/// <summary>
	/// Staemon FP Library использует dynamic для aплaтформoнeзaвиcимocти meжду x86 и x64
	/// Не объявлять проект под/для Any CPU
	/// По умолчанию винда определяет какие библиотеки загружать смотря какая битность приложения
	/// </summary>
	public partial class NEVA : FiscalPrintBase
	{
		/// <summary>
		/// Maps a shop VAT code to a driver tax constant. Unknown codes fall to the default and
		/// print as no VAT, so a mistyped code is never rejected.
		/// </summary>
		private int GetVatGroup(int vatGroupCode)
		{
			switch (vatGroupCode)
			{
				case 1:
					// The rate follows the local clock year, so a receipt changes from 20% to 22%
					// at the year boundary.
					return DateTime.Now.Year >= 2026 ? (int)FPC.LIBFPTR_TAX_VAT22 : (int)FPC.LIBFPTR_TAX_VAT20;
				case 2:
					return (int)FPC.LIBFPTR_TAX_VAT10;
				case 3:
					return (int)FPC.LIBFPTR_TAX_VAT0;
				case 4:
					return (int)FPC.LIBFPTR_TAX_NO;
				case 5:
					if (DateTime.Now.Year >= 2026)
					{
						return (int)FPC.LIBFPTR_TAX_VAT122;
					}
					else
					{
						return (int)FPC.LIBFPTR_TAX_VAT120;
					}
				case 6:
					return (int)FPC.LIBFPTR_TAX_VAT110;
				case 7:
					return (int)FPC.LIBFPTR_TAX_VAT5;
				case 8:
					return (int)FPC.LIBFPTR_TAX_VAT105;
				case 9:
					return (int)FPC.LIBFPTR_TAX_VAT7;
				case 10:
					return (int)FPC.LIBFPTR_TAX_VAT107;
				// Codes 1020 and 1120 always keep the 20% and 20/120 rates whatever the year.
				case 1020:
					return (int)FPC.LIBFPTR_TAX_VAT20;
				case 1120:
					return (int)FPC.LIBFPTR_TAX_VAT120;
				default:
					return (int)FPC.LIBFPTR_TAX_NO;
			}
		}
	}
}
