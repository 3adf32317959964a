/*
 * Prints a sale receipt on a fiscal printer when it is not working in online mode, and dispatches
 * refunds to the online or offline path. The sale path resets the discount total, checks for an
 * open document and sends the cheque data through Devices. It then prints the header, sends each
 * printable item, sends the payment sums less the total of unprinted items, prints the footer and
 * closes the check. After closing, it lowers the receipt number by one and, if unprinted goods
 * were present, prints a service document for them.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.DeviceManager
{
    public partial class R2Electro : FiscalPrintBase
    {
        bool SaleNotOnline()
        {
            // Resets the discount total to zero before the receipt is built.
            _context.Data.TotalDiscountSum = 0;

            CheckOpenDocument();

            if (!CheckError(EventType.Standart))
                return false;

            if (!Devices.SendChequeGlobal(_context.Data))
            {
                // When sending the cheque data fails, the check is cancelled on the device with
                // the default password and the connection is closed before returning false.
                FPC.Password = DEFAULT_PASSWORD;
                FPC.CancelCheck();
                CloseConnection();
                return false;
            }
            PrintDisable(true);
            PrintString(EPartTemplate.Header);
            double PayNotPrint = 0;
            ////Распечатать позиции чека
            if (_context.Data.opData.PrintItems.Count > 0)
            {
                AppLogs.MessageLog(_context.Device.Name + ". Передачи товарных позиций в чек");
                foreach (var iItem in _context.Data.GetReceiptPrintItems(true))
                {
                    // Items flagged as not printed are not sent to the device; their totals are
                    // summed into PayNotPrint so that payments can be reduced by the same amount.
                    if (iItem.IsNotPrint)
                    {
                        PayNotPrint = PayNotPrint + Convert.ToDouble(iItem.Total);
                        continue;
                    }
                    methodsFiscal.FillDataRow(iItem, _context.Data);
                    FPC.Password = DEFAULT_PASSWORD;
                    FPC.Quantity = Convert.ToDouble(iItem.Quantity);
                    FPC.Price = Convert.ToDouble(iItem.PriceOut);
                    FPC.StringForPrinting = iItem.PrintName;
                    FPC.Tax1 = GetVatGroup(iItem.VatGroupCode);
                    // Each sale call stores its code in ResultCode, and CheckError stops the
                    // receipt at the first failing item.
                    ResultCode = FPC.Sale();
                    
                    if (!CheckError(EventType.Standart))
                        return false;
                    // Clears the print text after every item so it is not left set for later
                    // device calls.
                    FPC.StringForPrinting = string.Empty;
                }
            }

            SetOperator();

            AppLogs.MessageLog(_context.Device.Name + ". Передачи данных об оплате.");
            double[] Payments = new double[4];
            foreach (var item in _context.Data.opData.Payments)
            {
                // Zero sums are skipped without using up the pending deduction for unprinted
                // items.
                if (item.PaySum == 0) continue;
                switch ((ECodeTypePay)item.PayType)
                {
                    // Bonus payments are not sent to the device, and the deduction carries on to
                    // the next payment.
                    case ECodeTypePay.Bonus:
                        continue;
                    case ECodeTypePay.Cash:
                        // Example: cash 100 with 30 of unprinted items sends 70, matching the
                        // printed items. The deduction is made once, on the first payment sent.
                        Payments[0] += Convert.ToDouble(item.PaySum) - PayNotPrint;
                        break;
                    case ECodeTypePay.Plastic:
                    case ECodeTypePay.Card:
                        Payments[1] += Convert.ToDouble(item.PaySum) - PayNotPrint;
                        break;
                    case ECodeTypePay.Cash2:
                        Payments[2] += Convert.ToDouble(item.PaySum) - PayNotPrint;
                        break;

                    default:
                        continue;
                }
                // Reached only after a sum is added, so the deduction for unprinted items is
                // applied once.
                PayNotPrint = 0;
            }
            FPC.Summ1 = Payments[0];
            FPC.Summ2 = Payments[1];
            FPC.Summ3 = Payments[2];
            FPC.Summ4 = Payments[3];

            
            PrintString(EPartTemplate.Footer);

            CheckPrint();
            FPC.StringForPrinting = string.Empty;
            //Закрытие чека        
            AppLogs.MessageLog(_context.Device.Name + ". Начато закрытие чека");
            
            ResultCode = FPC.CloseCheck();
            
            if (!CheckError(EventType.Standart))
                return false;

            _context.Data.ReceiptNumber = _context.Data.ReceiptNumber - 1;
            if (!CheckPrint())
                return false;
            AppLogs.MessageLog(string.Format(Resources.Lang.ЧекРаспечатанУспешноДокументЗакрыт, _context.Device.Name, _context.Data.ReceiptNumber));
            CloseConnection();

            if (_context.Data.IsNotPrintGood)
            {
                // Clears the flag before the service document runs, so it is not printed again on
                // a later call.
                isCutCheck = false;
                AppLogs.MessageLog(_context.Device.Name + ". Запуск печати служебного чека для не печатаемых товаров.");
                _context.Data.IsNotPrintGood = false;
                ServiceDoc();
                
            }
            return true;
        }
        public bool RefundSale()
        {
            // Returns false without printing when the connection cannot be opened.
            if (!ConnectionOpen(EPrintTypeCode.Fiscal))
                return false;

            if (IsOnlineFP)
                return RefundSaleOnline();
            else
                return RefundSaleNotOnline();
        }

    }
}
