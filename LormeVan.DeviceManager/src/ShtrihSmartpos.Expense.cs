/*
 * Prints a fiscal expense receipt on the device. It opens a connection, deals with any open
 * document, opens a session, opens a receipt of check type 3, and registers each print item as a
 * fiscal operation. It then totals the payments into sixteen payment slots and closes the receipt
 * with the tax system, then stores the resulting document number. Any failing step returns false.
 * The connectionCreated and result flags tell the finally block whether to cancel a half-finished
 * receipt, and the connection is closed on every path.
 */
using System;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.Resources;
using static LormeVan.DeviceManager.Scripts;

namespace LormeVan.DeviceManager
{
    public partial class ShtrihSmartpos : FiscalPrintBase
    {
        public override bool PrintExpense()
        {
            // Becomes true once OpenCheck has succeeded; together with result it decides whether
            // finally calls CancelCheck.
            bool connectionCreated = false;
            bool result = false;
            try
            {
                if (!ConnectionOpen(EPrintTypeCode.Fiscal))
                    return false;
                CheckOpenDocument();
                if (!CheckError())
                {
                    return false;
                }

                FNOpenSession();
                // Each device call stores its outcome in resultCode before CheckError, so no step
                // runs after a failed one.
                resultCode = FPC.FNGetStatus();
                if (!CheckError())
                {
                    return false;
                }

                FPC.CheckType = 3;
                resultCode = FPC.OpenCheck();
                if (!CheckError())
                {
                    return false;
                }

                // Set only after the receipt is open, so failures before this point close the
                // connection without cancelling a receipt.
                connectionCreated = true;

                if (_context.Data.opData.PrintItems.Count > 0)
                {
                    foreach (ReceiptPrintItem entry in _context.Data.GetReceiptPrintItems(true))
                    {
                        // FillDataRow runs first for each item, before its fields are copied to
                        // the device properties.
                        methodsFiscal.FillDataRow(entry, _context.Data);

                        FPC.Password = DEFAULT_PASSWORD;
                        FPC.Quantity = Convert.ToDouble(entry.Quantity);
                        FPC.MeasureUnit = entry.MeasureUnit;
                        FPC.Price = (double) entry.PriceOut;
                        FPC.StringForPrinting = entry.PrintName;
                        FPC.Tax1 = GetVatGroup(entry.VatGroupCode);
                        FPC.PaymentItemSign = (int) entry.FPID;
                        // TypeID 8 marks the item as a service, which is passed on to choose the
                        // payment type sign.
                        var isService = entry.Good.TypeID == 8;
                        FPC.PaymentTypeSign = MethodsFiscalPrint.GetPaymentTypeSign(_context.Data.opData.Payments,
                            _context.Data.opData, isService);

                        resultCode = FPC.FNOperation();
                        if (!CheckError())
                        {
                            return false;
                        }

                        // Cleared after each operation so an item's text is not left set for later
                        // device calls.
                        FPC.StringForPrinting = String.Empty;
                    }
                }

                // Index n feeds Summ(n+1); only indexes 0, 1, 13 and 14 are filled, the rest stay
                // zero. For example, a cash payment of 100 and a card payment of 50 give Summ1 =
                // 100 and Summ2 = 50.
                double[] receiptSumm = new double[16];

                foreach (Payment_v2 payment in _context.Data.opData.Payments)
                {
                    // Zero payments are skipped, and pay types with no case add nothing to any
                    // slot.
                    if (payment.PaySum == decimal.Zero)
                        continue;
                    switch ((ECodeTypePay) payment.PayType)
                    {
                        case ECodeTypePay.Cash:
                            receiptSumm[0] += Convert.ToDouble(payment.PaySum);
                            break;
                        case ECodeTypePay.Card:
                        case ECodeTypePay.ПлатежПриватБанк:
                            receiptSumm[1] += Convert.ToDouble(payment.PaySum);
                            break;
                        case ECodeTypePay.УПлате:
                        case ECodeTypePay.Certificate:
                        case ECodeTypePay.Bonus:
                            receiptSumm[13] += Convert.ToDouble(payment.PaySum);
                            break;
                        case ECodeTypePay.Credit:
                            receiptSumm[14] += Convert.ToDouble(payment.PaySum);
                            break;
                    }
                }

                FPC.Summ1 = receiptSumm[0];
                FPC.Summ2 = receiptSumm[1];
                FPC.Summ3 = receiptSumm[2];
                FPC.Summ4 = receiptSumm[3];
                FPC.Summ5 = receiptSumm[4];
                FPC.Summ6 = receiptSumm[5];
                FPC.Summ7 = receiptSumm[6];
                FPC.Summ8 = receiptSumm[7];
                FPC.Summ9 = receiptSumm[8];
                FPC.Summ10 = receiptSumm[9];
                FPC.Summ11 = receiptSumm[10];
                FPC.Summ12 = receiptSumm[11];
                FPC.Summ13 = receiptSumm[12];
                FPC.Summ14 = receiptSumm[13];
                FPC.Summ15 = receiptSumm[14];
                FPC.Summ16 = receiptSumm[15];
                CheckPrint();
                SetPartnerInfo();

                FPC.TaxType = GetTaxSystem();
                resultCode = FPC.FNCloseCheckEx();
                if (!CheckError())
                {
                    return false;
                }

                // The number is stored before CheckPrint, so it stays set even when CheckPrint
                // then fails and the receipt is cancelled.
                _context.Data.ReceiptNumber = FPC.DocumentNumber;
                if (!CheckPrint())
                {
                    return false;
                }

                // Marks success so the finally block does not cancel the closed receipt.
                result = true;
                AppLogs.Info(Lang.ЧекРаспечатанУспешноДокументЗакрыт, _context.Device.Name, _context.Data.ReceiptNumber);
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and reported as false; finally still cancels an open
                // receipt.
                AppLogs.MessageLog(ex, "Method [ShtrihSmartpos.PrintExpense]", ELogStatus.Error, false);
                return false;
            }
            finally
            {
                // Runs after every return above, including the early one when ConnectionOpen
                // fails.
                if (!result && connectionCreated)
                    FPC.CancelCheck();
                CloseConnection();
            }
        }
    }
}
