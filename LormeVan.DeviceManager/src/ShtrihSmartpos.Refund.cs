/*
 * Registers a refund receipt on the fiscal device through the shared FPC object and the operation
 * data in _context.Data. Each device call stores its code in resultCode, and CheckError is read
 * right after it, so a failure returns false at that step. The receipt is opened, one operation is
 * added for each printable item, the refund reference and the client address are attached, and the
 * payment totals are written to sixteen sum slots before closing. Items flagged IsNotPrint are
 * left off the receipt, and their total is taken off the payments.
 */
using System;
using LormeVan.BusinesLogic;
using static LormeVan.DeviceManager.Scripts;
using Color = System.Drawing.Color;

namespace LormeVan.DeviceManager
{
    public partial class ShtrihSmartpos : FiscalPrintBase
    {
        #region Methods     

        /// <summary>
        /// Оформить возврат
        /// </summary>
        public bool RefundSale()
        {
            // This returns before the try block, so CloseConnection in the finally block does not
            // run when opening fails.
            if (!ConnectionOpen(EPrintTypeCode.Fiscal)) { return false; }

            // As in PrintExpense, the finally block cancels a receipt that was opened but not
            // completed, on a failed return or an exception, and closes the connection on every
            // path.
            bool isCheckOpened = false;
            try
            {
                CheckOpenDocument();
                if (!CheckError(EventType.Standart)) { return false; }
                FNOpenSession(); 
                resultCode = FPC.FNGetStatus();
                if (!CheckError(EventType.Standart)) { return false; }
                FPC.CheckType = 2;
                resultCode = FPC.OpenCheck();
                if (!CheckError(EventType.Standart)) { return false; }
                // This is set only after OpenCheck succeeds, so the finally block cancels only a
                // receipt the device actually opened.
                isCheckOpened = true;

                // The number is provisional, the current document number plus one (41 gives 42).
                // It is replaced with the real number once the receipt is closed.
                _context.Data.ReceiptNumber = FPC.DocumentNumber + 1;
                if (!CheckMarksFfd120()) { return false; }
                double totalNotPrint = 0;
                // The count is checked on PrintItems, but the loop runs over
                // GetReceiptPrintItems(true).
                if (_context.Data.opData.PrintItems.Count > 0)
                    foreach (var item in _context.Data.GetReceiptPrintItems(true))
                    {
                        if (item.IsNotPrint)
                        {
                            // The sum collected here is taken off the payments after the loop,
                            // through notPrintLeft.
                            totalNotPrint += Convert.ToDouble(item.Total);
                            continue;
                        }

                        if (!CheckMark(item)) { return false; }

                        //добавление в чек еще одной строки
                        FPC.Password = DEFAULT_PASSWORD;
                        FPC.CheckType = 2;
                        FPC.Quantity = Convert.ToDouble(item.Quantity);
                        FPC.Price = Convert.ToDouble(item.PriceOut);

                        FPC.StringForPrinting = item.PrintName;
                        FPC.Tax1 = GetVatGroup(item.VatGroupCode);
                        // For example, FPID 2 with a mark of length 68 or 150 sends 2, FPID 2 with
                        // a mark of any other length sends 31, FPID 1 with a mark sends 33, and
                        // FPID 4 without a mark sends 4.
                        if (item.FPID == 2 && item.ItemMark != null)
                        {
                            if (item.ItemMark.Value.Length == 68 || item.ItemMark.Value.Length == 150)
                                FPC.PaymentItemSign = item.FPID; //для ФФД 1.2
                            else
                                FPC.PaymentItemSign = 31;
                        }
                        else if (item.FPID == 1 && item.ItemMark != null)
                            FPC.PaymentItemSign = 33;
                        else FPC.PaymentItemSign = item.FPID;

                        FPC.TaxType = GetTaxSystem();
                        // Goods with TypeID 8 are passed to GetPaymentTypeSign as service
                        // accounting, together with all the payments of the operation.
                        var serviceAccounting = item.Good.TypeID == 8;
                        FPC.PaymentTypeSign = MethodsFiscalPrint.GetPaymentTypeSign(_context.Data.opData.Payments, _context.Data.opData, serviceAccounting);
                        resultCode = FPC.FNOperation();
                        if (!CheckError(EventType.Standart)) { return false; }
                        if (!CheckError(EventType.Standart)) { return false; }
                        // The text is cleared after each item so it does not stay set on FPC.
                        FPC.StringForPrinting = string.Empty;
                    }
                if (!string.IsNullOrWhiteSpace(_context.Data.opData.ReceiptNumberRefund))
                {
                    SetAttribute(EReceiptProperty.RefundSignDoc, _context.Data.opData.ReceiptNumberRefund);
                }
                if (!string.IsNullOrWhiteSpace(_context.Data.ClientAddress))
                {
                    FPC.Password = DEFAULT_PASSWORD;
                    FPC.CustomerEmail = GetClientAddress(_context.Data.ClientAddress);
                    resultCode = FPC.FNSendCustomerEmail();
                    if (!CheckError(EventType.Standart)) { return false; }
                }

                var summAll = new double[16];
                // Only the first nonzero payment of a matched type absorbs the non-printed total.
                // With a card payment of 300, then cash of 200, and 120 not printed, Summ2 gets
                // 180 and Summ1 gets 200. Pay types not listed in the switch add nothing and leave
                // notPrintLeft unchanged.
                double notPrintLeft = totalNotPrint;
                foreach (var payment in _context.Data.opData.Payments)
                {
                    // Zero payments are skipped so they do not take the non-printed total off a slot.
                    if (payment.PaySum == 0) continue;
                    switch ((ECodeTypePay)payment.PayType)
                    {
                        case ECodeTypePay.Cash:
                            // Items flagged IsNotPrint are not registered on the receipt, so their
                            // total is taken off the payment sums once to keep them equal to the registered
                            // items. For example, a cash payment of 500 with 120 of non-printed items
                            // sends 380.
                            summAll[0] += Convert.ToDouble(payment.PaySum) - notPrintLeft;
                            notPrintLeft = 0;
                            break;
                        case ECodeTypePay.Card:
                        case ECodeTypePay.BarclayCard:
                            summAll[1] += Convert.ToDouble(payment.PaySum) - notPrintLeft;
                            notPrintLeft = 0;
                            break;
                        case ECodeTypePay.Bonus:
                        case ECodeTypePay.Certificate:
                            summAll[13] += Convert.ToDouble(payment.PaySum) - notPrintLeft;
                            notPrintLeft = 0;
                            break;
                        case ECodeTypePay.Credit:
                            summAll[14] += Convert.ToDouble(payment.PaySum) - notPrintLeft;
                            notPrintLeft = 0;
                            break;

                    }
                }

                // Slots that received no payment are sent as 0.
                FPC.Summ1 = summAll[0];
                FPC.Summ2 = summAll[1];
                FPC.Summ3 = summAll[2];
                FPC.Summ4 = summAll[3];
                FPC.Summ5 = summAll[4];
                FPC.Summ6 = summAll[5];
                FPC.Summ7 = summAll[6];
                FPC.Summ8 = summAll[7];
                FPC.Summ9 = summAll[8];
                FPC.Summ10 = summAll[9];
                FPC.Summ11 = summAll[10];
                FPC.Summ12 = summAll[11];
                FPC.Summ13 = summAll[12];
                FPC.Summ14 = summAll[13];
                FPC.Summ15 = summAll[14];
                FPC.Summ16 = summAll[15];
                CheckPrint();
                FPC.RoundingSumm = 0;

                resultCode = FPC.FNCloseCheckEx();
                if (!CheckError(EventType.Standart)) { return false; }
                // This is cleared right after a successful close so the finally block does not
                // cancel a completed receipt.
                isCheckOpened = false;
                _context.Data.ReceiptNumber = FPC.DocumentNumber;

                // A failure here returns false, but the receipt is already closed, so nothing is
                // cancelled.
                if (!CheckPrint()) { return false; }

                AppLogs.Info(Resources.Lang.ЧекРаспечатанУспешноДокументЗакрыт, _context.Device.Name, _context.Data.ReceiptNumber);
                return true;
            }
            finally
            {
                if (isCheckOpened)
                {
                    FPC.Password = DEFAULT_PASSWORD;
                    FPC.CancelCheck();
                }
                CloseConnection();
            }
        }

        #endregion
    }
}
