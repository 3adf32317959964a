/*
 * Runs one online sale or refund receipt on a fiscal register through the FPC object. It checks
 * the device for an open document and reads the fiscal storage status, validates marks, and sends
 * the cheque through Devices.SendChequeGlobal; only then does it register each item, the customer
 * contact and the payments, and close the receipt. FPC properties act as inputs to the next device
 * command, so each group of assignments must come before the FN call that reads it, and ResultCode
 * is set by that call for CheckError to judge. Items flagged as printed earlier are not sent
 * again, and their total is taken off the payments. After closing, a service document may follow
 * for goods not printed on the fiscal receipt.
 */
using System;
using LormeVan.BusinesLogic;
using LormeVan.Resources;
using static LormeVan.DeviceManager.Scripts;
using System.Timers;
using System.IO.Ports;
using System.Windows.Forms;
using System.Runtime.Remoting.Messaging;

namespace LormeVan.DeviceManager
{
    public partial class R2Electro : FiscalPrintBase
    {

        /// <summary>
        /// Runs one sale end to end; every failed device step returns false at once and leaves the
        /// document as the device holds it, apart from the cancel made when the global cheque send
        /// fails.
        /// </summary>
        /// <summary>
        /// Возврат для онлайн ККТ: тот же порядок, что у продажи (SaleOnline), позиции с типом 2 (возврат), как в ShtrihSmartpos.RefundSale
        /// </summary>
        private bool RefundSaleOnline() => SaleOnline();

        private bool SaleOnline()
        {
            _context.Data.TotalDiscountSum = 0;

            CheckOpenDocument();
            if (!CheckError(EventType.Standart))
                return false;

            FNOpenSession();

            ResultCode = FPC.FNGetStatus();
            if (!CheckError(EventType.Standart))
                return false;
            // A provisional number, one past the last document the device reports (last 41 gives
            // 42); it is replaced after closing by the number the device actually assigned.
            _context.Data.ReceiptNumber = FPC.DocumentNumber + 1;

            if (_context.Data.opData.PrintItems.Count > 0)
            {
                // Marks are checked only when there are items to print.
                if (!CheckMarksFfd120())
                    return false;
            }
            if (!Devices.SendChequeGlobal(_context.Data))
            {
                // The password is set again before the cancel, because every device command here
                // reads FPC.Password.
                FPC.Password = DEFAULT_PASSWORD;
                FPC.CancelCheck();
                CloseConnection();
                return false;
            }

            PrintDisable(true);
            PrintString(EPartTemplate.Header, null);

            double marksTotal = 0;
            if (_context.Data.opData.PrintItems.Count > 0)
            {
                AppLogs.MessageLog(_context.Device.Name + ". Передачи товарных позиций в чек", ELogStatus.Information);
                foreach (var prodPrintItem in _context.Data.GetReceiptPrintItems(true))
                {
                    //Распечатан ранее, пропуск
                    if (prodPrintItem.IsNotPrint)
                    {
                        // These skipped totals are gathered so the payment loop can deduct them
                        // from what is sent to the device.
                        marksTotal += Convert.ToDouble(prodPrintItem.Total);
                        continue;
                    }

                    // FillDataRow runs before the FPC fields are set for this item.
                    methodsFiscal.FillDataRow(prodPrintItem, _context.Data);

                    // CheckType defaults to 1 for each item; a RefundClient operation changes it
                    // to 2 on the next line.
                    FPC.Password = DEFAULT_PASSWORD;
                    FPC.CheckType = 1;
                    // RefundSaleOnline: the same receipt with the items as refunds
                    if (_context.Data.opData.OperType == ECodeOperationType.RefundClient) FPC.CheckType = 2;
                    FPC.Quantity = Convert.ToDouble(prodPrintItem.Quantity);
                    // Outside FFD 1.2 the unit is set to null, so no unit from a previous item
                    // stays on the device.
                    if (ffdVersion == "1.2")
                        FPC.MeasureUnit = prodPrintItem.MeasureUnit;
                    else
                        FPC.MeasureUnit = null;

                    FPC.Price = Convert.ToDouble(prodPrintItem.PriceOut);
                    FPC.StringForPrinting = prodPrintItem.PrintName;
                    FPC.Tax1 = GetVatGroup(prodPrintItem.VatGroupCode);

                    // Example: a product with FPID 2 whose mark is 68 or 150 characters long keeps
                    // sign 2, and any other mark length gives 31. A service with FPID 1 and a mark
                    // gives 33. With no mark, FPID is sent unchanged.
                    if (prodPrintItem.FPID == 2 && prodPrintItem.ItemMark != null)//если фискальное товарный чечек и есть МКТ код
                    {
                        var length = prodPrintItem.ItemMark.Value.Length;
                        if (length == 68 || length == 150)
                            FPC.PaymentItemSign = prodPrintItem.FPID;
                        else
                            FPC.PaymentItemSign = 31;//если набор без марки - Иной предмет расчета (Номер 31)
                    }

                    else if (prodPrintItem.FPID == 1 && prodPrintItem.ItemMark != null)//если услуга чечек и есть МКТ код
                        FPC.PaymentItemSign = 33; // услуга с обязательной маркировкой
                    else
                        FPC.PaymentItemSign = prodPrintItem.FPID;

                    // Game card goods are passed to GetPaymentTypeSign, which chooses the payment
                    // type sign from the payments.
                    bool gameCard = prodPrintItem.Good.TypeID == (byte)EGoodType.GameCard;
                    FPC.PaymentTypeSign = MethodsFiscalPrint.
                        GetPaymentTypeSign(_context.Data.opData.Payments, _context.Data.opData, gameCard);

                    // This call registers the item using every FPC field set above, so those
                    // fields must all be assigned before it.
                    ResultCode = FPC.FNOperation();

                    if (!CheckError(EventType.Standart))
                        return false;

                    // The mark is checked after the item has been registered, and a failure ends
                    // the sale.
                    if (!CheckMark(prodPrintItem))
                        return false;

                    SendAgentData(prodPrintItem);

                    PrintString(EPartTemplate.Details, prodPrintItem);
                    // Text is cleared so the next item or the footer does not resend this name.
                    FPC.StringForPrinting = string.Empty;
                }
            }

            SetOperator();

            AppLogs.MessageLog(_context.Device.Name + ". Передачи данных об оплате.", ELogStatus.Information);

            // A blank address skips this step; a device error on the email stops the sale.
            if (!string.IsNullOrWhiteSpace(_context.Data.ClientAddress))
            {
                FPC.Password = DEFAULT_PASSWORD;
                FPC.CustomerEmail = GetClientAddress(_context.Data.ClientAddress);
                ResultCode = FPC.FNSendCustomerEmail();
                if (!CheckError(EventType.Standart))
                    return false;
            }

            // Each of the 16 slots feeds one of Summ1 to Summ16, in order.
            double[] arrPayments = new double[16];

            // Zero payments are skipped, and payment types with no case leave their slot at zero.
            // Two payments that map to the same slot add up.
            foreach (Payment_v2 payment in _context.Data.opData.Payments)
            {
                if (payment.PaySum == 0)
                    continue;

                switch ((ECodeTypePay)payment.PayType)
                {
                    case ECodeTypePay.Cash:
                        // Items skipped as printed earlier were summed into marksTotal, so that
                        // amount is taken off the payment sent here. Example: a 500 cash payment
                        // with 120 already printed gives 380. The deduction is made once, on the
                        // first payment sent.
                        arrPayments[0] += Convert.ToDouble(payment.PaySum) - marksTotal;
                        break;
                    case ECodeTypePay.Card:
                    case ECodeTypePay.VouchBankCard:
                        arrPayments[1] += Convert.ToDouble(payment.PaySum) - marksTotal;
                        break;
                    case ECodeTypePay.SBP:
                    case ECodeTypePay.OnlineForInternet:
                    case ECodeTypePay.PlusSite:
                        arrPayments[13] += Convert.ToDouble(payment.PaySum) - marksTotal;
                        break;
                    case ECodeTypePay.Certificate:
                        arrPayments[14] += Convert.ToDouble(payment.PaySum) - marksTotal;
                        break;
                    default:
                        // Skipping the reset below means the deducted amount moves on to the next
                        // payment that maps to a slot.
                        continue;
                }
                marksTotal = 0;

            }

            // Slot i goes to Summ(i+1); slots with no payment are sent as zero.
            FPC.Summ1 = arrPayments[0];
            FPC.Summ2 = arrPayments[1];
            FPC.Summ3 = arrPayments[2];
            FPC.Summ4 = arrPayments[3];
            FPC.Summ5 = arrPayments[4];
            FPC.Summ6 = arrPayments[5];
            FPC.Summ7 = arrPayments[6];
            FPC.Summ8 = arrPayments[7];
            FPC.Summ9 = arrPayments[8];
            FPC.Summ10 = arrPayments[9];
            FPC.Summ11 = arrPayments[10];
            FPC.Summ12 = arrPayments[11];
            FPC.Summ13 = arrPayments[12];
            FPC.Summ14 = arrPayments[13];
            FPC.Summ15 = arrPayments[14];
            FPC.Summ16 = arrPayments[15];

            PrintString(EPartTemplate.Footer, null);
            // The result is not checked here, unlike the CheckPrint call made after closing.
            CheckPrint();
            FPC.StringForPrinting = string.Empty;
            AppLogs.MessageLog(_context.Device.Name + ". Начато закрытие чека", ELogStatus.Information);

            // Rounding is worked out from the receipt's TotalSum and sent together with the tax
            // system before closing.
            FPC.RoundingSumm = methodsFiscal.GetRoundSum(_context.Data.TotalSum, _context.Data);
            FPC.TaxType = GetTaxSystem();

            ResultCode = FPC.FNCloseCheckEx();
            if (!CheckError(EventType.Standart))
                return false;

            // This replaces the estimate made before the items with the number the device gave the
            // closed document.
            _context.Data.ReceiptNumber = FPC.DocumentNumber;

            if (!CheckPrint())
                return false;

            AppLogs.MessageLog(string.Format(
                Lang.ЧекРаспечатанУспешноДокументЗакрыт,
                _context.Device.Name,
                _context.Data.ReceiptNumber), ELogStatus.Information);

            // The connection is closed before any service document is started.
            CloseConnection();
            if (_context.Data.IsNotPrintGood)
            {
                isCutCheck = false;
                AppLogs.MessageLog(_context.Device.Name + ". Запуск печати служебного чека для не печатаемых товаров.",
                    ELogStatus.Information);
                // The flag is cleared before ServiceDoc runs.
                _context.Data.IsNotPrintGood = false;
                ServiceDoc();
            }

            return true;
        }
    }
}
