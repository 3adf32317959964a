/*
 * Runs an X report on the fiscal device and fills the shared context with the day's register
 * totals. PrintReport chooses the report by type. ReportX opens the fiscal connection and calls
 * CheckOpenDocument to read the device mode and the next shift and receipt numbers. It then checks
 * for errors, starts printing, waits for the printer to settle and reads the cash registers into
 * _context.Data. Status passes between these steps through the shared ResultCode field, which each
 * device call overwrites.
 */
using System;
using System.Collections.Generic;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using LormeVan.Resources;
using Newtonsoft.Json;
using static LormeVan.DeviceManager.Scripts;

namespace LormeVan.DeviceManager
{
    public partial class R2Electro : FiscalPrintBase
    {
        /// <summary>
        /// Проверка на наличие ошибки в данных или открытка смена
        /// </summary>
        /// <returns></returns>
        private int CheckOpenDocument()
        {
            // The default password is set before the status request, and the mode and counters
            // below are read only after that request.
            FPC.Password = DEFAULT_PASSWORD;
            ResultCode = FPC.GetECRStatus();

            int mode = FPC.ECRMode;

            // Stores the next numbers, one past the device counters: a SessionNumber of 5 gives
            // ShiftNumber 6, and an OpenDocumentNumber of 12 gives ReceiptNumber 13.
            _context.Data.ShiftNumber = FPC.SessionNumber + 1;
            _context.Data.ReceiptNumber = FPC.OpenDocumentNumber + 1;

            switch (mode)
            {
                case (int)ERomModeNamber.OpenSession:

                    AppLogs.MessageLog($"{_context.Device.Name}. Текущий режим устройства [Открытая смена].", ELogStatus.Information);

                    break;

                case (int)ERomModeNamber.Session24Hour:

                    AppLogs.MessageLog($"{_context.Device.Name}. Текущий режим устройства [Открытая смена 24 закончились].", ELogStatus.Information);

                    // Replaces the device result with a local status code, so the caller sees the
                    // expired shift even when the status request itself succeeded.
                    ResultCode = (int)EDummyStatusNamber.Session24;

                    break;

                case (int)ERomModeNamber.CloseSharp:

                    AppLogs.MessageLog($"{_context.Device.Name}. Текущий режим устройства [Закрытая смена].", ELogStatus.Information);

                    ResultCode = (int)EStatusNamber.SharpClosed;

                    break;

                case (int)ERomModeNamber.OpenReceipt:

                    AppLogs.MessageLog($"{_context.Device.Name}. Открыт фискальный чек. Будет предпринята попытка аннулирования ранее открытого чека.", ELogStatus.Critical);
                        // For an open receipt the password is set again and the receipt is
                        // cancelled; the cancel result is not stored, so ResultCode still holds
                        // the status request's code.
                        FPC.Password = DEFAULT_PASSWORD;
                        FPC.CancelCheck();

                        break;

                default:

                    AppLogs.MessageLog($"{_context.Device.Name}. Текущий режим устройства: " + mode, ELogStatus.Information);

                    break;
            }

            // The returned value also stays in ResultCode for the checks that follow.
            return ResultCode;
        }

        public override bool PrintReport(EReceiptType receiptType)
        {
            // Z reports are printed with false passed; any other report type returns false without
            // touching the device.
            switch (receiptType)
            {
                case EReceiptType.ReportX:
                    return ReportX();

                case EReceiptType.ReportZ:
                    return ReportZ(false);

                case EReceiptType.ReportLastDayOrder:
                    return ReportFront();

                default:
                    return false;
            }
        }

        private bool ReportX()
        {
            // Captured before the try block so the error handler knows whether a response was
            // already present when the report began.
            bool manualInteraction = string.IsNullOrEmpty(_context.Data.Response);

            try
            {
                //Если проблемы с подключением, выходим и возвращаем false/
                if (!ConnectionOpen(EPrintTypeCode.Fiscal))
                    return false;

                //Проверка и выполнение необходимых действий в случае наличия проблемы.
                CheckOpenDocument();

                // The value returned by CheckOpenDocument is not used; this check follows it
                // before any print command is sent.
                if (!CheckError(EventType.ReportX))
                    return false;

                PrintDisable(CurrentSettings_v2.IsFiscalReportPrintResult);

                #region Снятие X отчета и Проверка, напечатанного отчета

                // The print command's code is checked with the standard event type, while the
                // checks before it and after the wait use the X report type.
                ResultCode = FPC.PrintReportWithoutCleaning();

                if (!CheckError(EventType.Standart))
                {
                    AppLogs.MessageLog(string.Format(Lang.ОшибкаСнятияXОтчета, _context.Device.Name), ELogStatus.Critical);

                    return false;
                }

                // Repeats the wait call until it returns busy, printing or OK, or the same code
                // twice in a row, and only then rechecks for errors.
                int previousCode;
                // previousCode starts from the print command's code, so if the first wait returns
                // that same code the loop ends after one call.
                do
                {
                    previousCode = ResultCode;
                    ResultCode = FPC.WaitForPrinting();
                }
                while ((ResultCode != (int)EStatusNamber.Busy) && (ResultCode != (int)EStatusNamber.Printing) && (ResultCode != (int)EStatusNamber.OK) && (ResultCode != previousCode));

                if (!CheckError(EventType.ReportX))
                    return false;

                #endregion

                // Totals are read only after the final error check succeeds; register 123 is read
                // for both the refund total and the first refund payment.
                _context.Data.Receipts = new Receipts
                {
                    TotalSale = GetCashReg(TotalSaleRegister),

                    TotalSalePayments = new List<Payment_v2>
                    {
                        new Payment_v2 { PaySum = GetCashReg(SaleCashRegister), PayType = 1 },
                        new Payment_v2 { PaySum = GetCashReg(SaleCardRegister), PayType = 3 },
                    },

                    TotalRefund = GetCashReg(123),// Нет в REG_Names

                    TotalRefundPayments = new List<Payment_v2>
                    {
                        new Payment_v2 { PaySum = GetCashReg(123), PayType = 1 },
                        new Payment_v2 { PaySum = GetCashReg(RefundCardRegister), PayType = 3 },
                    },

                    TotalMoneyIn = GetCashReg(TotalMoneyInRegister),
                    TotalMoneyOut = GetCashReg(TotalMoneyOutRegister)
                };

                // Net cash is sales minus refunds: sales of 1000 and refunds of 200 give 800.
                _context.Data.ReportCashSum = _context.Data.Receipts.TotalSale - _context.Data.Receipts.TotalRefund;

                AppLogs.MessageLog(string.Format(Lang.XОтчетСнятУспешно, _context.Device.Name), ELogStatus.Information);

                CloseConnection();

                return true;
            }
            catch (Exception e)
            {
                // Any exception during connection, printing or register reading lands here; the
                // logged message is stored as the response, and the connection is closed before
                // returning false.
                _context.Data.Response = AppLogs.MessageLog(e, string.Format("{0}. Возникла не опознанная ошибка. Пожалуйста свяжитесь со специалистом.", _context.Device.Name), ELogStatus.Error, manualInteraction, true);

                CloseConnection();

                return false;
            }
        }
    }
}
