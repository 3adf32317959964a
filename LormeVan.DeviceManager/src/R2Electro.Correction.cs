/*
 * Prints a fiscal correction receipt through the register driver FPC. It opens the connection,
 * cancels any open document and opens a session if needed, then opens a correction check,
 * registers each printable line, sends the customer address, fills the sixteen tender sums and
 * closes the check with rounding and tax system. Each driver call sets ResultCode and is checked
 * by CheckError, and any failure returns false. FPC properties are the input for the next driver
 * call, so they must be set before that call.
 */
using LormeVan.BusinesLogic;
using LormeVan.Resources;
using System;


namespace LormeVan.DeviceManager
{
    public partial class R2Electro : FiscalPrintBase
    {
        public override bool PrintCorrect()
        {
            // Set only after ConnectionOpen succeeds, so the finally block never closes a
            // connection this method did not open, even on early returns.
            bool connectionOpen = false;
            try
            {
                if (!ConnectionOpen(EPrintTypeCode.Fiscal))
                    return false;
                connectionOpen = true;

                //Reset Data
                _context.Data.TotalDiscountSum = 0;

                // Отменить чек
                CheckOpenDocument();
                if (!CheckError(EventType.Standart))
                    return false;

                //открыть смену если закрыта
                FNOpenSession();

                // The status read refreshes DocumentNumber, which the next step uses to predict
                // the receipt number before the check is printed.
                ResultCode = FPC.FNGetStatus();
                if (!CheckError(EventType.Standart))
                    return false;

                // Получаем порядковый номер документа
                _context.Data.ReceiptNumber = FPC.DocumentNumber + 1;

                PrintDisable(true);
                PrintString(EPartTemplate.Header, null);
                
                // The correction document is opened once, before any line is registered.
                FPC.Password = DEFAULT_PASSWORD;
                // Client refunds use check type 2 and every other operation uses 0. Each line sets
                // the same value again before it is registered.
                FPC.CheckType = _context.Data.opData.OperType == ECodeOperationType.RefundClient ? 2 : 0;
                ResultCode = FPC.FNOpenCheckCorrection();
                if (!CheckError(EventType.Standart))
                    return false;

                // Running sum of lines that are not sent to the register. For example, lines of
                // 100 and 20 where the 20 line is IsNotPrint leave 20 here, and 20 is later taken
                // off the first tender.
                double totalItemsNotPrinted = 0;
                if (_context.Data.opData.PrintItems.Count > 0)
                {
                    AppLogs.MessageLog(_context.Device.Name + ". Передачи товарных позиций в чек", ELogStatus.Information, false);

                    // The loop reads GetReceiptPrintItems(true), while the guard above only checks
                    // that PrintItems is not empty.
                    foreach (ReceiptPrintItem printItem in _context.Data.GetReceiptPrintItems(true))
                    {
                        // некоторые товары не печатаем в чеке, но добавляем в общую сумму
                        if (printItem.IsNotPrint)
                        {
                            // Skipped lines add only their Total. No driver call is made for them,
                            // so they never reach FNOperation or the printed details.
                            totalItemsNotPrinted += Convert.ToDouble(printItem.Total);
                            continue;
                        }

                        methodsFiscal.FillDataRow(printItem, _context.Data);

                        //пароль оператора
                        FPC.Password = DEFAULT_PASSWORD;
                        // добавляем товарную позицию в чек
                        FPC.CheckType = _context.Data.opData.OperType == ECodeOperationType.RefundClient ? 2 : 0;
                        FPC.Quantity = Convert.ToDouble(printItem.Quantity);
                        // A unit of measure is passed only when ffdVersion is exactly "1.2".
                        // Otherwise it is cleared to null so a value from an earlier line is not
                        // carried over.
                        if (ffdVersion == "1.2")
                        {
                            FPC.MeasureUnit = printItem.MeasureUnit;
                        }
                        else
                        {
                            FPC.MeasureUnit = null;
                        }

                        FPC.Price = Convert.ToDouble(printItem.PriceOut);
                        FPC.StringForPrinting = printItem.PrintName;
                        FPC.Tax1 = GetVatGroup(printItem.VatGroupCode);
                        // A line with FPID 2 and a mark keeps FPID as its sign only when the mark
                        // value is exactly 68 or 150 characters long. Any other length falls back
                        // to AnotherItem.
                        if (printItem.FPID == 2 && printItem.ItemMark != null)
                        {
                            int marklength = printItem.ItemMark.Value.Length;
                            if (marklength == 68 || marklength == 150)
                            {
                                FPC.PaymentItemSign = printItem.FPID;
                            }
                            else
                            {
                                FPC.PaymentItemSign = (int)ESignOfSubject.AnotherItem;
                            }
                        }
                        else if (printItem.FPID == 1 && printItem.ItemMark != null)
                        {
                            // FPID 1 with a mark is sent as ExciseGoodsNoLabelCode. Lines without
                            // a mark, or with any other FPID, send FPID unchanged.
                            FPC.PaymentItemSign = (int)ESignOfSubject.ExciseGoodsNoLabelCode;
                        }
                        else
                        {
                            FPC.PaymentItemSign = printItem.FPID;
                        }

                        bool isService = printItem.Good.TypeID == (int)EGoodType.GoodService;

                        // The payment type sign is derived from all payments of the operation
                        // together with whether this line is a service. It is not derived per
                        // payment.
                        FPC.PaymentTypeSign = MethodsFiscalPrint.GetPaymentTypeSign(_context.Data.opData.Payments, _context.Data.opData, isService);

                        // Each printed line is registered in the correction document here. The line's
                        // fields set above must be in place before this call, because the register
                        // reads them here.
                        ResultCode = FPC.FNOperation();
                        if (!CheckError(EventType.Standart))
                            return false;

                        // The mark is checked after the line is registered. A failure returns
                        // false with the correction check already open.
                        if (!CheckMark(printItem))
                            return false;

                        SendAgentData(printItem);
                        PrintString(EPartTemplate.Details, printItem);
                        // The text is cleared so the next line or the footer does not print this
                        // line's name again.
                        FPC.StringForPrinting = string.Empty;
                    }
                }
                SetOperator();

                // передачи данных об оплате.
                AppLogs.Info("{0}. Передачи данных об оплате.", _context.Device.Name);

                // The customer address is sent only when it is not blank. Its result is checked
                // like any other driver call.
                if (!string.IsNullOrWhiteSpace(_context.Data.ClientAddress))
                {
                    FPC.Password = DEFAULT_PASSWORD;
                    FPC.CustomerEmail = GetClientAddress(_context.Data.ClientAddress);
                    ResultCode = FPC.FNSendCustomerEmail();
                    if (!CheckError(EventType.Standart))
                        return false;
                }

                // There are sixteen tender slots, matching Summ1..Summ16. Slots that no payment
                // fills are sent as zero. If two payments map to the same slot, they are added
                // together.
                double[] PaymentSums = new double[16];

                // Example: skipped total 20, cash payment 500, then card payment 300. Slot 0 gets
                // 480, the skipped total is reset to 0, and slot 13 gets 300.
                foreach (Payment_v2 payment in _context.Data.opData.Payments)
                {
                    // Zero payments are skipped so they do not take the skipped total off a slot.
                    if (payment.PaySum == 0)
                        continue;

                    switch (payment.PayType)
                    {
                        case (int)ECodeTypePay.ForeInCash:
                            // Sums of lines flagged IsNotPrint are taken off the tender amount, so
                            // the payments match only the lines sent to the register. If a receipt
                            // has two payments, only the first one sent is reduced by the skipped
                            // total.
                            PaymentSums[0] += Convert.ToDouble(payment.PaySum) - totalItemsNotPrinted;
                            break;
                        case (int)ECodeTypePay.Electron:
                        case (int)ECodeTypePay.GallebexNeft:
                            PaymentSums[1] += Convert.ToDouble(payment.PaySum) - totalItemsNotPrinted;
                            break;
                        case (int)ECodeTypePay.BankCharge:
                        case (int)ECodeTypePay.Card:
                        case (int)ECodeTypePay.Regulation:
                            PaymentSums[13] += Convert.ToDouble(payment.PaySum) - totalItemsNotPrinted;
                            break;
                        case (int)ECodeTypePay.Certificate:
                            PaymentSums[14] += Convert.ToDouble(payment.PaySum) - totalItemsNotPrinted;
                            break;
                        // Unmapped pay types use continue, which skips the reset below. The
                        // skipped total then stays in place for the next mapped payment.
                        default:
                            continue;
                    }
                    // Reached only after a mapped payment, so the skipped total is subtracted
                    // once.
                    totalItemsNotPrinted = 0;
                }

                // Array index n goes to Summ(n+1). Cash fills Summ1, electronic fills Summ2,
                // card-like types fill Summ14 and certificates fill Summ15.
                FPC.Summ1 = PaymentSums[0];
                FPC.Summ2 = PaymentSums[1];
                FPC.Summ3 = PaymentSums[2];
                FPC.Summ4 = PaymentSums[3];
                FPC.Summ5 = PaymentSums[4];
                FPC.Summ6 = PaymentSums[5];
                FPC.Summ7 = PaymentSums[6];
                FPC.Summ8 = PaymentSums[7];
                FPC.Summ9 = PaymentSums[8];
                FPC.Summ10 = PaymentSums[9];
                FPC.Summ11 = PaymentSums[10];
                FPC.Summ12 = PaymentSums[11];
                FPC.Summ13 = PaymentSums[12];
                FPC.Summ14 = PaymentSums[13];
                FPC.Summ15 = PaymentSums[14];
                FPC.Summ16 = PaymentSums[15];

                // печать Футера чека
                PrintString(EPartTemplate.Footer, null);

                // The result of this print check is not used. The check after closing is the one
                // that decides success.
                CheckPrint();

                FPC.StringForPrinting = string.Empty;

                AppLogs.MessageLog(_context.Device.Name + ". Начато закрытие чека", ELogStatus.Information, false);
                // окончание печали, закрытие чека
                FPC.RoundingSumm = methodsFiscal.GetRoundSum(_context.Data.TotalSum, _context.Data);
                FPC.TaxType = GetTaxSystem();
                ResultCode = FPC.FNCloseCheckEx();
                if (!CheckError(EventType.Standart))
                    return false;

                // The predicted number is replaced by the document number the register reports
                // after closing.
                _context.Data.ReceiptNumber = FPC.DocumentNumber;
                
                // печать документа
                if (!CheckPrint())
                    return false;
                
                // This log line is written only after the close and the final print check both
                // pass.
                AppLogs.MessageLog(string.Format(Lang.ЧекРаспечатанУспешноДокументЗакрыт, _context.Device.Name, _context.Data.ReceiptNumber), ELogStatus.Information, false);
                return true;
            }
            finally
            {
                // Runs on every exit path, including returns inside the item and payment loops.
                if (connectionOpen)
                    CloseConnection();
            }
        }
    }
}
