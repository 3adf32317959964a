/*
 * Prints two kinds of document on the fiscal printer: a nonfiscal report made of the context's
 * report text lines, and a service document made of header, detail and footer template parts. Both
 * return false when the connection cannot be opened.
 */
using LormeVan.BusinesLogic;
using System;
using LormeVan.Resources;
using System.Windows.Forms;
using System.Net.Sockets;

namespace LormeVan.DeviceManager
{
    public partial class NEVA : FiscalPrintBase
    {
        private bool ReportFront()
        {
            try
            {
                if (!ConnectionOpen()) return false;

                FPC.beginNonfiscalDocument();
                // A failed open stops here, so no text is sent to a document that did not begin.
                if (!CheckError()) return false;
                // Each string is printed as one text line, in list order.
                foreach (string s in _context.Data.ReportFrontText)
                {
                    FPC.setParam(FPC.LIBFPTR_PARAM_TEXT, s);
                    FPC.printText();
                }
                FPC.endNonfiscalDocument();
                if (!CheckError()) return false;
                AppLogs.Info(Lang.ВыполненаПечатьОтчётаИзФронта, _context.Device.Name, _context.Data.ReportFrontName);
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, string.Format(Lang.НеУдалосьВыполнитьПечатьОтчётаИзФронта, _context.Device.Name, _context.Data.ReportFrontName));
            }
            return false;
        }

        private bool ServiceDoc()
        {
            decimal TotalSum = 0;
            if (!ConnectionOpen()) return false;
            PrintString(EPartTemplate.Header, null);
            // With no print items, only the header and footer print, and the context's TotalSum is
            // left unchanged.
            if (_context.Data.opData.PrintItems.Count > 0)
            {
                foreach (ReceiptPrintItem pr in _context.Data.GetReceiptPrintItems(true))
                {
                    methodsFiscal.FillDataRow(pr, _context.Data);
                    PrintString(EPartTemplate.Details, pr);
                    TotalSum += pr.Total;
                }
                // Stored on the context before the footer prints.
                _context.Data.TotalSum = TotalSum;
            }
            PrintString(EPartTemplate.Footer, null);
            AppLogs.Info(Lang.СлужебныйЧекРаспечатанУспешноДокументЗакрыт, _context.Device.Name);
            return true;
        }
    }
}
