/*
 * Prints one section of the receipt template: the header, the detail lines for one receipt item,
 * or the footer. Each template line goes to the other PrintString overload, and after the footer
 * the paper is cut according to the cut flags. Nothing prints when no template is loaded.
 */
using System.Linq;

namespace LormeVan.DeviceManager
{
    public partial class NEVA : FiscalPrintBase
    {
        private void PrintString(EPartTemplate ePart, LormeVan.BusinesLogic.ReceiptPrintItem printItem = null)
        {
            if (_context.Template == null)
            {
                return;
            }

            switch (ePart)
            {
                case EPartTemplate.Header:
                    foreach (var line in _context.Template.Header.ToArray())
                    {
                        // Only detail lines receive the receipt item; header and footer lines get
                        // null.
                        PrintString(line, null);
                    }
                    break;
                case EPartTemplate.Details:
                    foreach (var line in _context.Template.Detail.ToArray())
                    {
                        PrintString(line, printItem);
                    }
                    break;
                case EPartTemplate.Footer:
                    foreach (var line in _context.Template.Footer.ToArray())
                    {
                        PrintString(line, null);
                    }
                    // The flags are checked in order, so only the first true one acts. For
                    // example, with isCut and isCutFeed both set, the paper gets a full cut with
                    // no line feed.
                    if (isCut)
                    {
                        // The cut type is set as a parameter before cut() is called.
                        FPC.setParam(FPC.LIBFPTR_PARAM_CUT_TYPE, FPC.LIBFPTR_CT_FULL);
                        FPC.cut();
                    }
                    else if (isCutPartial)
                    {
                        FPC.setParam(FPC.LIBFPTR_PARAM_CUT_TYPE, FPC.LIBFPTR_CT_PART);
                        FPC.cut();
                    }
                    else if (isCutFeedPartial)
                    {
                        // The feed variants advance the paper one line before cutting.
                        FPC.lineFeed();
                        FPC.setParam(FPC.LIBFPTR_PARAM_CUT_TYPE, FPC.LIBFPTR_CT_PART);
                        FPC.cut();
                    }
                    else if (isCutFeed)
                    {
                        FPC.lineFeed();
                        FPC.setParam(FPC.LIBFPTR_PARAM_CUT_TYPE, FPC.LIBFPTR_CT_FULL);
                        FPC.cut();
                    }
                    break;
            }
        }
    }
}
