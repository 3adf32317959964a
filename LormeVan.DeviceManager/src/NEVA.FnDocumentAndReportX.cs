/*
 * Prints reports on the fiscal device through FPC: a copy of a stored fiscal document chosen by
 * number, and an X report. Both methods open the connection, log the operator in, set the report
 * parameters and call report(). A nonzero result counts as failure and is passed to CheckError.
 * Only the document copy closes the connection afterwards.
 */
using CsvHelper;
using ESCPOS_NET;
using ESCPOS_NET.Emitters;
using ESCPOS_NET.Utilities;
using FastReport;
using LormeVan;
using LormeVan.BusinesLogic;
using LormeVan.Resources;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace LormeVan.DeviceManager
{
	public partial class NEVA : FiscalPrintBase
	{
		public bool PrintFnDocument(int documentNumber)
		{
			// Numbers of zero or below are rejected before any connection is opened, so nothing is
			// left open.
			if (documentNumber <= 0)
			{
				return false;
			}
			if (!ConnectionOpen())
			{
				return false;
			}
			try
			{
				if (!OperatorLogin())
				{
					CheckError();
					return false;
				}
				int reportType = 2;
				try
				{
					// If the constant cannot be converted to an int, the value 2 is used instead.
					reportType = Convert.ToInt32(FPC.LIBFPTR_RT_FN_DOC_BY_NUMBER);
				}
				catch
				{
					reportType = 2;
				}
				FPC.setParam(FPC.LIBFPTR_PARAM_REPORT_TYPE, reportType);
				FPC.setParam(FPC.LIBFPTR_PARAM_DOCUMENT_NUMBER, documentNumber);
				if (FPC.report() != 0)
				{
					CheckError();
					return false;
				}
				AppLogs.MessageLog(string.Format("{0}. Напечатана копия документа ФД {1}.", _context.Device.Name, documentNumber), ELogStatus.Information, false);
				return true;
			}
			catch (Exception ex)
			{
				_context.Data.Response = AppLogs.MessageLog(ex, string.Format("{0}. Не удалось напечатать копию ФД {1}.", _context.Device.Name, documentNumber), ELogStatus.Error, false, true);
				return false;
			}
			finally
			{
				// This runs after every path once the connection is open, including a failed
				// login. Errors from close are swallowed, so they cannot replace the returned
				// result.
				try
				{
					FPC.close();
				}
				catch
				{
				}
			}
		}

		private bool ReportX()
		{
			if (!ConnectionOpen())
			{
				return false;
			}
			if (!OperatorLogin())
			{
				return false;
			}
			// When the setting asks for a printed result, 0 turns off electronic-only output so
			// the report is printed on paper; otherwise 1 requests electronic output.
			if (CurrentSettings_v2.IsFiscalReportPrintResult)
			{
				FPC.setParam(FPC.LIBFPTR_PARAM_RECEIPT_ELECTRONICALLY, 0);
			}
			else
			{
				FPC.setParam(FPC.LIBFPTR_PARAM_RECEIPT_ELECTRONICALLY, 1);
			}
			FPC.setParam(FPC.LIBFPTR_PARAM_REPORT_TYPE, FPC.LIBFPTR_RT_X);
			if (FPC.report() != 0)
			{
				AppLogs.Warning(Lang.ОшибкаСнятияXОтчета, _context.Device.Name);
				CheckError();
				return false;
			}
			AppLogs.Info(Lang.XОтчетСнятУспешно, _context.Device.Name);
			return true;
		}
	}
}
