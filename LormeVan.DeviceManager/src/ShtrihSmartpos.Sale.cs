/*
 * Registers a sale receipt on the fiscal device through the FPC driver object. It opens the
 * connection and fiscal session, opens a receipt and checks marking codes. It then sends each
 * printable item as a fiscal operation, sends the payment sums and closes the receipt. Each driver
 * call stores its result in resultCode, which CheckError then reads. _context.Data supplies the
 * items and payments and receives the receipt number. Items flagged as not printed stay off the
 * fiscal receipt, their total is taken off the payments, and a service document is run for them
 * after the connection closes.
 */
using System;
using System.Data;
using System.Windows.Forms;

using LormeVan.BusinesLogic;
using LormeVan.Resources;
using static LormeVan.DeviceManager.Scripts;

using DataTable = System.Data.DataTable;

namespace LormeVan.DeviceManager
{
    public partial class ShtrihSmartpos : FiscalPrintBase
    {

        #region Продажа

        /// <summary>
        /// Returns false at the first failed step and true once the receipt is closed and printed.
        /// The steps run in receipt order: open, items, customer e-mail, payment sums, then close.
        /// </summary>
        private bool Sale()
        {
            if (!ConnectionOpen(EPrintTypeCode.Fiscal))
                return false;
            // The discount total is reset before any item is sent, so a value from an earlier sale
            // on the same data is not carried into this one.
            _context.Data.TotalDiscountSum = 0;
            CheckOpenDocument();
            if (!CheckError())
                return false;
            FNOpenSession();
            resultCode = FPC.FNGetStatus();
            if (!CheckError())
                return false;
            FPC.CheckType = 0;
            resultCode = FPC.OpenCheck();
            if (!CheckError())
                return false;

            // This is a provisional number: the next document after the last one the device
            // reports. It is overwritten with the device's own number after FNCloseCheckEx
            // succeeds.
            _context.Data.ReceiptNumber = FPC.DocumentNumber + 1;

            if (!CheckMarksFfd120())
                return false;

            // передаем параметры чека(ов) в ФП
            if (!Devices.SendChequeGlobal(_context.Data))
            {
                FPC.Password = DEFAULT_PASSWORD;   // Вдруг чек был открыт
                // The receipt is cancelled and the connection closed, so a failed parameter
                // transfer does not leave the device holding a half-built receipt.
                FPC.CancelCheck();
                CloseConnection();
                return false;
            }
            // отключить печать
            PrintDisable(true);
            PrintString(EPartTemplate.Header);
            // This collects the totals of items flagged IsNotPrint. It is later taken off the
            // first cash, salary, card or cashless payment, so the payment sums match only the
            // printed items.
            double nonPrintTotal = 0;
            if (_context.Data.opData.PrintItems.Count > 0)
            {
                AppLogs.MessageLog(_context.Device.Name + ". Передачи товарных позиций в чек", ELogStatus.Debug, false);
                foreach (ReceiptPrintItem goodInReceipt in _context.Data.GetReceiptPrintItems(true))
                {
                    // непечатаемые товары
                    if (goodInReceipt.IsNotPrint)
                        nonPrintTotal += Convert.ToDouble(goodInReceipt.Total);
                    else
                    {
                        methodsFiscal.FillDataRow(goodInReceipt, _context.Data);
                        if (!CheckMark(goodInReceipt))
                            return false;
                        // The password and item fields are set anew for every item, because the
                        // same FPC object carries state between calls.
                        FPC.Password = DEFAULT_PASSWORD;
                        FPC.CheckType = 1;
                        FPC.Quantity = Convert.ToDouble(goodInReceipt.Quantity);
                        FPC.MeasureUnit = goodInReceipt.MeasureUnit;
                        FPC.Price = Convert.ToDouble(goodInReceipt.PriceOut);
                        FPC.StringForPrinting = goodInReceipt.PrintName;
                        FPC.Tax1 = GetVatGroup(goodInReceipt.VatGroupCode);
                        // Признак способа расчета
                        if (goodInReceipt.FPID == 2 && goodInReceipt.ItemMark != null)
                        {
                            // Only marked items with FPID 2 look at the mark length. A length of
                            // 68 or 150 keeps FPID as the sign, and any other length sends 31.
                            int len = goodInReceipt.ItemMark.Value.Length;
                            if (len == 68 || len == 150)
                                // Признак способа расчета: Предоплата 100%
                                FPC.PaymentItemSign = goodInReceipt.FPID;
                            else
                                // Признак способа расчета: 		31 - Полный расчет(за товар(работу, услугу) уплачена в полном объеме)
                                FPC.PaymentItemSign = 31;
                        }
                        else if (goodInReceipt.FPID == 1 && goodInReceipt.ItemMark != null)
                        {
                            // Признак способа расчета: 		33 - предоплата полная
                            FPC.PaymentItemSign = 33;
                        }
                        else
                            FPC.PaymentItemSign = goodInReceipt.FPID;

                        bool isGood = (goodInReceipt.Good.TypeID == 8);        // признак услуги (расчет по квитанции)

                        // признак предмета расчета: 0 - товар  4 - перечисление НДФЛ  
                        FPC.PaymentTypeSign = (MethodsFiscalPrint.GetPaymentTypeSign(_context.Data.opData.Payments, _context.Data.opData, isGood));

                        // FNOperation registers one item line from the fields set above. A failure
                        // returns false at once.
                        resultCode = FPC.FNOperation();
                        if (!CheckError())
                            return false;

                        SendAgentData(goodInReceipt);
                        PrintString(EPartTemplate.Details, goodInReceipt);
                        // StringForPrinting is cleared so the next item or the payment step does
                        // not reuse this item's name.
                        FPC.StringForPrinting = string.Empty;
                    }
                }
            }


            AppLogs.MessageLog(_context.Device.Name + ". Передачи данных об оплате.", ELogStatus.Debug, false);

            // The customer address is sent only when it is not blank, and it passes through
            // GetClientAddress before reaching the driver.
            if (!string.IsNullOrWhiteSpace(_context.Data.ClientAddress))
            {
                FPC.Password = DEFAULT_PASSWORD;
                FPC.CustomerEmail = GetClientAddress(_context.Data.ClientAddress);
                resultCode = FPC.FNSendCustomerEmail();
                if (!CheckError())
                    return false;
            }

            // Sixteen slots map one to one onto Summ1..Summ16. A type sent more than once adds up
            // its amounts, and unlisted types leave their slot at zero.
            double[] a = new double[16];

            // Payment types outside the switch add nothing to any slot, so their amounts are not
            // sent to the device.
            foreach (Payment_v2 payment in _context.Data.opData.Payments)
            {
                // не выводим нулевые суммы
                if (payment.PaySum == decimal.Zero)
                    continue;
                switch ((ECodeTypePay)payment.PayType)
                {
                    case ECodeTypePay.Cash:
                        // Cash, salary/compensation, card/e-money/SBP and generic cashless
                        // subtract the non-printed total from the first such payment only.
                        // Example: cash 500, card 300, non-printed 100 sends 400 and 300.
                        a[0] += Convert.ToDouble(payment.PaySum) - nonPrintTotal;
                        nonPrintTotal = 0;
                        break;
                    case ECodeTypePay.salary:
                    case ECodeTypePay.compensation:
                        a[1] += Convert.ToDouble(payment.PaySum) - nonPrintTotal;
                        nonPrintTotal = 0;
                        break;
                    case ECodeTypePay.Card:
                    case ECodeTypePay.Electron:
                    case ECodeTypePay.SBP:
                        // Card, electronic and SBP payments share slot 14 (index 13), so a card
                        // 300 and SBP 200 pair is sent as one sum of 500.
                        a[13] += Convert.ToDouble(payment.PaySum) - nonPrintTotal;
                        nonPrintTotal = 0;
                        break;
                    // получаем сумму безналичного расчета
                    case ECodeTypePay.Account:
                        // Cashless account payments go to slot 15 (index 14).
                        a[14] += Convert.ToDouble(payment.PaySum) - nonPrintTotal;
                        nonPrintTotal = 0;
                        break;
                }
            }

            // All sixteen sums are written, so a slot set by an earlier receipt on the same driver
            // object becomes zero or this receipt's value.
            FPC.Summ1 = a[0];
            FPC.Summ2 = a[1];
            FPC.Summ3 = a[2];
            FPC.Summ4 = a[3];
            FPC.Summ5 = a[4];
            FPC.Summ6 = a[5];
            FPC.Summ7 = a[6];
            FPC.Summ8 = a[7];
            FPC.Summ9 = a[8];
            FPC.Summ10 = a[9];
            FPC.Summ11 = a[10];
            FPC.Summ12 = a[11];
            FPC.Summ13 = a[12];
            FPC.Summ14 = a[13];
            FPC.Summ15 = a[14];
            FPC.Summ16 = a[15];

            CheckPrint();
            FPC.StringForPrinting = string.Empty;

            AppLogs.Info("{0}. Начато закрытие чека", _context.Device.Name);
            // Округление итога чека 
            FPC.RoundingSumm = methodsFiscal.GetRoundSum(_context.Data.TotalSum, _context.Data);
            FPC.TaxType = GetTaxSystem();
            resultCode = FPC.FNCloseCheckEx();
            if (!CheckError())
                return false;
            //для получения номера чека в Стрих-ЭнайФД
            _context.Data.ReceiptNumber = FPC.DocumentNumber;
            // Print status is checked again after the close, and a failure here returns false even
            // though the receipt has already been registered.
            if (!CheckPrint())
                return false;
            AppLogs.Info(Lang.ЧекРаспечатанУспешноДокументЗакрыт, _context.Device.Name, _context.Data.ReceiptNumber);
            CloseConnection();

            // печать служебного чека, в случае непечатаемых товаров
            if (_context.Data.IsNotPrintGood)
            {
                // The flag is cleared before ServiceDoc runs, so the service document for
                // non-printed goods is started once per sale on this data.
                isCutCheck = false;
                AppLogs.MessageLog(_context.Device.Name + ". Запуск печати служебного чека для не печатаемых товаров.", ELogStatus.Debug, false);
                _context.Data.IsNotPrintGood = false;
                ServiceDoc();
            }
            return true;
        }

        #endregion
    }
}
