/*
 * Closes the shift on the fiscal device with a Z report. It opens the connection, logs in the
 * operator, chooses paper or electronic output from the current settings, then requests the
 * close-shift report and checks that the document closed. The last fiscal document number is
 * stored in the context and, for automatic runs, passed on to Receipt. Every failure is logged and
 * returns false.
 */
using LormeVan.Resources;
using System;

namespace LormeVan.DeviceManager
{
    public partial class NEVA : FiscalPrintBase
    {
        private bool ReportZ(bool IsAuto = false)
        {
            try
            {
                if (!ConnectionOpen()) return false;
                if (!OperatorLogin()) return false;
                // When the setting is on, the electronic flag is 0; otherwise it is 1.
                if (BusinesLogic.CurrentSettings_v2.IsFiscalReportPrintResult)
                    FPC.setParam(FPC.LIBFPTR_PARAM_RECEIPT_ELECTRONICALLY, 0);
                else
                    FPC.setParam(FPC.LIBFPTR_PARAM_RECEIPT_ELECTRONICALLY, 1);

                FPC.setParam(FPC.LIBFPTR_PARAM_REPORT_TYPE, FPC.LIBFPTR_RT_CLOSE_SHIFT);
                // A nonzero result from report() counts as failure.
                if (FPC.report() != 0)
                {
                    BusinesLogic.AppLogs.MessageLog(string.Format(Lang.ОшибкаСнятияZОтчета, _context.Device.Name), BusinesLogic.ELogStatus.Error);
                    CheckError();
                    return false;
                }
                // If the device does not report the document closed, the error code is logged
                // and false is returned.
                if (FPC.checkDocumentClosed() < 0)
                {
                    BusinesLogic.AppLogs.MessageLog(string.Format(Lang.НеУдалосьЗакрытьИлиДопечататьДокумент, _context.Device.Name), BusinesLogic.ELogStatus.Error, true);
                    BusinesLogic.AppLogs.MessageLog(_context.Device.Name + ". Не удалось закрыть или допечатать документ. \nОтвет устройства: " + FPC.errorCode().ToString(), BusinesLogic.ELogStatus.Error);
                    return false;
                }
                // The number read after this query is the last fiscal document number, which
                // becomes the shift's receipt number.
                FPC.setParam(FPC.LIBFPTR_PARAM_FN_DATA_TYPE, FPC.LIBFPTR_FNDT_LAST_DOCUMENT);
                FPC.fnQueryData();
                _context.Data.ReceiptNumber = (int)FPC.getParamInt(FPC.LIBFPTR_PARAM_DOCUMENT_NUMBER);

                // Only automatic runs record the report. The object ID is null when opData or its
                // Object is missing.
                if (IsAuto)
                    new BusinesLogic.Receipt(_context.Data.opData?.Object?.ID, 0, _context.Device.Name).ReportZ(_context.Data.ReceiptNumber);

                BusinesLogic.AppLogs.Info(Lang.ZОтчетСнятУспешно, _context.Device.Name);
                return true;
            }
            catch (Exception exp)
            {
                // The text returned by the exception log is kept in Response.
                _context.Data.Response = BusinesLogic.AppLogs.MessageLog(exp, string.Format(Lang.ВозниклаНеОпознаннаяОшибкаПожалуйстаСвяжитесьСоСпециалистом, _context.Device.Name), BusinesLogic.ELogStatus.Warning, isOpenMsgBox, true);
                return false;
            }
        }
    }
}
