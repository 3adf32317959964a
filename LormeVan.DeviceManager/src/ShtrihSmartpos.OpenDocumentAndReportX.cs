/*
 * Adds the X report and report dispatch to the Shtrih Smartpos fiscal printer driver, together
 * with a device status check that runs before a document. CheckOpenDocument reads the ECR mode
 * with the default password, stores the next shift and receipt numbers in the shared context, and
 * turns the mode into the shared resultCode field. ReportX opens the fiscal connection and runs
 * that check. It then prints the report and waits for printing to finish. Finally it copies
 * register totals into the context's Receipts and ReportCashSum, using CheckError on resultCode to
 * decide whether to go on after each device step.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.Resources;

namespace LormeVan.DeviceManager
{
    public partial class ShtrihSmartpos : FiscalPrintBase
    {
        /// <summary>
        /// Modes 3 and 4 replace the GetECRStatus code with session errors. Mode 8 cancels the open
        /// check and keeps the status code.
        /// </summary>
        private int CheckOpenDocument()
        {
            FPC.Password = DEFAULT_PASSWORD;
            resultCode = (int)FPC.GetECRStatus();

            var ecrMode = (int)FPC.ECRMode;

            // Both numbers are stored one ahead of the device counters, so a SessionNumber of 41
            // gives a ShiftNumber of 42.
            _context.Data.ShiftNumber = (int)(FPC.SessionNumber + 1);
            _context.Data.ReceiptNumber = (int)(FPC.OpenDocumentNumber + 1);

            switch (ecrMode)
            {
                case 2: //Открытая смена
                    AppLogs.Info("{0}. Текущий режим устройства [Открытая смена].", _context.Device.Name);
                    break;
                case 3: //Открытая смена 24 закончились
                    AppLogs.Info("{0}. Текущий режим устройства [Открытая смена 24 закончились].", _context.Device.Name);
                    resultCode = (int)ErrorFP.Session24Hours;
                    break;
                case 4: //Закрытая смена
                    AppLogs.Info("{0}. Текущий режим устройства [Закрытая смена].", _context.Device.Name);
                    resultCode = (int)ErrorFP.SessionClose;
                    break;
                case 8: //Открыт фискальный чек. Будет предпринята попытка аннулирования ранее открытого чека.
                    AppLogs.Warning("{0}. Открыт фискальный чек. Будет предпринята попытка аннулирования ранее открытого чека.", _context.Device.Name);
                    FPC.Password = DEFAULT_PASSWORD;
                    FPC.CancelCheck();
                    break;
                default:
                    AppLogs.Info("{0}. Текущий режим устройства: " + ecrMode.ToString(), _context.Device.Name);
                    break;
            }

            return resultCode;
        }
        
        /// <summary>
        /// A Z report is run with false as its argument. Any other receipt type returns false
        /// without contacting the device.
        /// </summary>
        public override bool PrintReport(EReceiptType receiptType)
        {
            switch (receiptType)
            {
                case EReceiptType.ReportX:
                    return ReportX();
                case EReceiptType.ReportZ:
                    return ReportZ(false);
                case EReceiptType.ReportFront:
                    return ReportFront();
                default:
                    return false;
            }
        }

        private bool ReportX()
        {
            // This is true when no response text is set yet. It is passed to MessageLog if an
            // exception occurs.
            var isErrorExecute = _context.Data.Response == null || string.IsNullOrEmpty(_context.Data.Response);

            try
            {
                if (!ConnectionOpen(EPrintTypeCode.Fiscal)) return false;
                
                // The return value is ignored because the outcome sits in resultCode, which the
                // next CheckError reads. A closed or 24-hour-expired shift stops the report here.
                CheckOpenDocument();

                if (!CheckError(EventType.ReportX)) return false;

                PrintDisable(CurrentSettings_v2.IsFiscalReportPrintResult);

                // Prints the X report without clearing the shift totals, and stores its code for
                // the CheckError that follows.
                resultCode = (int)FPC.PrintReportWithoutCleaning();

                if(!CheckError(EventType.Standart))
                {
                    AppLogs.Warning(Lang.ОшибкаСнятияXОтчета, _context.Device.Name);
                    return false;    
                }

                // Keep polling until the print finishes: 0 means done, -34 and 80 end the wait so
                // the final CheckError can report them. Any other code loops again unless the same
                // code comes twice in a row, which ends the wait for CheckError to report.
                int previousCode;
                do
                {
                    previousCode = resultCode;
                    // previousCode starts as the print command's code, so the loop ends at once if
                    // WaitForPrinting returns that same code on its first call.
                    resultCode = (int) FPC.WaitForPrinting();
                } while (resultCode != -34 && resultCode != 80 && resultCode != 0 && resultCode != previousCode);

                if (!CheckError(EventType.ReportX)) return false;

                // The registers are read only after the printing wait has passed CheckError.
                _context.Data.Receipts = new Receipts
                {
                    TotalSale = GetCashReg(TotalSaleRegister),
                    TotalSalePayments = new List<Payment_v2>()
                        {
                            new Payment_v2{PaySum = GetCashReg(SaleCashRegister) , PayType = (int)EPaymentType.Cash},
                            new Payment_v2{PaySum = GetCashReg(SaleCardRegister) , PayType = (int)EPaymentType.Card}
                        },
                    TotalRefund = GetCashReg(123),
                    TotalRefundPayments = new List<Payment_v2>
                        {
                            new Payment_v2{PaySum = GetCashReg(123) , PayType = (int)EPaymentType.Cash},
                            new Payment_v2{PaySum = GetCashReg(RefundCardRegister) , PayType = (int)EPaymentType.Card}
                        },
                    TotalMoneyIn = GetCashReg(TotalMoneyInRegister),
                    TotalMoneyOut = GetCashReg(TotalMoneyOutRegister)
                };
                // Cash sum is sales minus refunds: a sale total of 1500 and a refund total of 200
                // give 1300.
                _context.Data.ReportCashSum = _context.Data.Receipts.TotalSale - _context.Data.Receipts.TotalRefund;

                AppLogs.Info(Lang.XОтчетСнятУспешно, _context.Device.Name);
                CloseConnection();

                return true;
            }
            catch (Exception ex)
            {
                // The logged message is stored in Response so the caller can show it, and the
                // connection is closed before returning false.
                _context.Data.Response = AppLogs.MessageLog(ex,
                    string.Format("{0}. Возникла не опознанная ошибка. Пожалуйста свяжитесь со специалистом.",
                        _context.Device.Name), ELogStatus.Error, isErrorExecute, true);
                CloseConnection();
                return false;
            }
        }

    }
}
