/*
 * Runs a refund receipt on a fiscal register that is not online, through the shared FPC driver
 * object and the current `_context.Data`. It checks the open document and sends the cheque first.
 * It then registers each printable item as a return sale, sets the operator and the refund
 * attribute, and spreads the payments over the four payment sums. Finally it closes the check,
 * confirms printing, logs success and closes the connection.
 */
using System;
using LormeVan.BusinesLogic;
using LormeVan.Resources;

namespace LormeVan.DeviceManager
{
    public partial class R2Electro : FiscalPrintBase
    {
        /// <summary>
        /// Метод выполнения возврата для неонлайн ККТ
        /// </summary>
        private bool RefundSaleNotOnline()
        {
            CheckOpenDocument();
            // Any error found after the open-document check ends the refund with false before the
            // cheque is sent.
            if (!CheckError(EventType.Standart))
            {
                return false;
            }
            // When sending fails, the check is cancelled with the default password and the
            // connection is closed before returning false.
            if (!Devices.SendChequeGlobal(_context.Data))
            {
                FPC.Password = DEFAULT_PASSWORD;
                FPC.CancelCheck();
                CloseConnection();
                return false;
            }
            PrintDisable(true);
            // Items flagged IsNotPrint are not registered on the device; their totals collect here
            // and are later taken off a payment.
            double amount = 0; //сумма для не печатаемых
            if (_context.Data.opData.PrintItems.Count > 0)
            {
                foreach (var item in _context.Data.GetReceiptPrintItems(true))
                {
                    if (item.IsNotPrint)
                    {
                        amount += Convert.ToDouble(item.Total);
                        continue;
                    }
                    // Each item's fields are loaded into FPC before ReturnSale, and the resulting
                    // ResultCode is checked at once, so one failed item stops the whole refund.
                    FPC.Password = DEFAULT_PASSWORD;
                    FPC.Quantity = Convert.ToDouble(item.Quantity);
                    FPC.Price = Convert.ToDouble(item.PriceOut);
                    FPC.StringForPrinting = item.PrintName;
                    FPC.Tax1 = GetVatGroup(item.VatGroupCode);
                    ResultCode = FPC.ReturnSale();
                    if (!CheckError(EventType.Standart))
                    {
                        return false;
                    }
                    FPC.StringForPrinting = string.Empty;
                }
            }
            SetOperator();
            if (!string.IsNullOrWhiteSpace(_context.Data.opData.ReceiptNumberRefund))
            {
                SetAttribute(EReceiptProperty.RefundSignDoc, _context.Data.opData.ReceiptNumberRefund);
            }
            // Slots map in order to Summ1 through Summ4; no payment type writes slot 3, so Summ4
            // stays 0.
            double[] payments = new double[4];
            foreach (var payment in _context.Data.opData.Payments)
            {
                // Zero payments are skipped, so the non-printed total is not spent on them.
                if (payment.PaySum == decimal.Zero)
                {
                    continue;
                }
                switch ((ECodeTypePay)payment.PayType)
                {
                    // The total of non-printed items is taken off the first non-zero payment sent.
                    // For example, a cash payment of 500 with 100 in non-printed items gives Summ1
                    // = 400.
                    case ECodeTypePay.Cash: payments[0] += Convert.ToDouble(payment.PaySum) - amount; break;
                    case ECodeTypePay.Card: payments[1] += Convert.ToDouble(payment.PaySum) - amount; break;
                    case ECodeTypePay.WriteOff:
                    // WriteOff and BonusPayment share slot 2, so when both are present their sums
                    // add up.
                    case ECodeTypePay.Bonus: payments[2] += Convert.ToDouble(payment.PaySum) - amount; break;
                    // Unlisted pay types skip the reset below, so the deduction carries over to
                    // the next listed payment.
                    default: continue;
                }
                // The reset means only the first counted payment is reduced.
                amount = 0;
            }
            FPC.Summ1 = payments[0];
            FPC.Summ2 = payments[1];
            FPC.Summ3 = payments[2];
            FPC.Summ4 = payments[3];
            // This call's result is not used; the CheckPrint after CloseCheck decides the outcome.
            CheckPrint();
            ResultCode = FPC.CloseCheck();
            if (!CheckError(EventType.Standart))
            {
                return false;
            }
            if (!CheckPrint())
            {
                return false;
            }
            AppLogs.MessageLog(String.Format(Lang.ЧекРаспечатанУспешноДокументЗакрыт, _context.Device.Name,_context.Data.ReceiptNumber),
                    ELogStatus.Success);
            CloseConnection();
            return true;
        }
    }
}
