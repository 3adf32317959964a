/*
 * Prints an expense receipt on a fiscal device by setting fields on FPC and issuing its commands
 * in a fixed order. The order is: open the connection, check for an open document, open the
 * session, check status, register each item, set operator and partner data, fill sixteen payment
 * sums, close the receipt, and check printing. A CheckError call follows each device command, and
 * a false result returns at once. The opened and closed flags let finally cancel a half-built
 * receipt, and finally always closes the connection.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.Resources;
using static LormeVan.DeviceManager.Scripts;

namespace LormeVan.DeviceManager
{
    public partial class R2Electro : FiscalPrintBase
    {
        /// <summary>
        /// Returns true only after the receipt closes and the following CheckPrint passes; every
        /// other path returns false.
        /// </summary>
        public override bool PrintExpense()
        {
            // opened marks that item registration has started; closed marks that the receipt closed and
            // was checked.
            var opened = false;
            var closed = false;
            try
            {
                // A failed connection returns with opened still false, so finally skips
                // CancelCheck but still calls CloseConnection.
                if (!ConnectionOpen(EPrintTypeCode.Fiscal))
                {
                    return false;
                }

                CheckOpenDocument();
                if (!CheckError(EventType.Standart))
                {
                    return false;
                }
                
                //открываем смену
                FNOpenSession();

                //проверяем статус кассы на готовность принятия команд
                ResultCode = FPC.FNGetStatus();
                if (!CheckError(EventType.Standart))
                {
                    return false;
                }

                // Set only once the status check passes, so from here on every failure or
                // exception makes finally cancel the receipt.
                opened = true;

                // With no print items no item is registered, and the code goes straight to
                // operator, partner and payment steps.
                if (_context.Data.opData.PrintItems.Count > 0)
                {
                    foreach (var item in _context.Data.GetReceiptPrintItems(true))
                    {
                        methodsFiscal.FillDataRow(item, _context.Data);

                        // Each item sets these fields again before FNOperation; check type 3 is
                        // passed for every item.
                        FPC.Password = DEFAULT_PASSWORD;
                        FPC.CheckType = 3;
                        FPC.Quantity = Convert.ToDouble(item.Quantity);
                        // The measure unit is passed only when ffdVersion is exactly "1.2";
                        // otherwise it is set to null.
                        if (ffdVersion == "1.2")
                        {
                            FPC.MeasureUnit = item.MeasureUnit;
                        }
                        else
                        {
                            FPC.MeasureUnit = null;
                        }
                        FPC.Price = Convert.ToDouble(item.PriceOut);
                        FPC.StringForPrinting = item.PrintName;
                        FPC.Tax1 = GetVatGroup(item.VatGroupCode);
                        FPC.PaymentItemSign = item.FPID;
                        // The last argument is true only when the item's good has TypeID 8.
                        FPC.PaymentTypeSign = MethodsFiscalPrint.GetPaymentTypeSign(
                            _context.Data.opData.Payments,
                            _context.Data.opData,
                            item.Good.TypeID == 8);
                        //открываем продажу
                        ResultCode = FPC.FNOperation();
                        if (!CheckError(EventType.Standart))
                        {
                            return false;
                        }

                        // Cleared after each registered item so the last item name is not left in
                        // the field for the closing commands.
                        FPC.StringForPrinting = "";
                    }
                }

                //регистрируем операторов в чеке, для печати в панель покупателя
                SetOperator();

                if (!SetPartnerInfo())
                {
                    return false;
                }

                //закрываем чек
                var pays = new double[16];
                foreach (var pm in _context.Data.opData.Payments)
                {
                    if (pm.PaySum == 0) { continue; }

                    //2015-03-09 дробим оплату2 для R2Electro в соответствии с новыми правилами, до этого была ошибка
                    switch (pm.PayType)
                    {
                        case (int)ECodeTypePay.Cash:
                            // Each case adds to its slot, so payments of types sharing a slot are
                            // summed.
                            pays[0] += Convert.ToDouble(pm.PaySum);
                            break;
                        case (int)ECodeTypePay.Credit:
                        case (int)ECodeTypePay.Сredentials:
                            pays[1] += Convert.ToDouble(pm.PaySum);
                            break;
                        case (int)ECodeTypePay.Certificate:
                        case (int)ECodeTypePay.СпособОплаты5:
                        case (int)ECodeTypePay.СпособОплаты6:
                            pays[13] += Convert.ToDouble(pm.PaySum);
                            break;
                        case (int)ECodeTypePay.СпособОплаты7:
                            pays[14] += Convert.ToDouble(pm.PaySum);
                            break;
                    }
                }

                FPC.Summ1 = pays[0];
                FPC.Summ2 = pays[1];
                FPC.Summ3 = pays[2];
                FPC.Summ4 = pays[3];
                FPC.Summ5 = pays[4];
                FPC.Summ6 = pays[5];
                FPC.Summ7 = pays[6];
                FPC.Summ8 = pays[7];
                FPC.Summ9 = pays[8];
                FPC.Summ10 = pays[9];
                FPC.Summ11 = pays[10];
                FPC.Summ12 = pays[11];
                FPC.Summ13 = pays[12];
                FPC.Summ14 = pays[13];
                FPC.Summ15 = pays[14];
                FPC.Summ16 = pays[15];
                // This first CheckPrint result is ignored; the tax system is then set before
                // FNCloseCheckEx.
                CheckPrint();
                FPC.TaxType = GetTaxSystem();
                ResultCode = FPC.FNCloseCheckEx();
                if (!CheckError(EventType.Standart))
                {
                    return false;
                }

                // The receipt number is read from the device only after the close passes
                // CheckError.
                _context.Data.ReceiptNumber = FPC.DocumentNumber;
                // A failed print check after closing still returns false, but closed stays false, so
                // finally calls CancelCheck.
                if (!CheckPrint())
                {
                    return false;
                }

                closed = true;
                AppLogs.MessageLog(string.Format(Lang.ЧекРаспечатанУспешноДокументЗакрыт, _context.Device.Name, _context.Data.ReceiptNumber));
                return true;
            }
            catch (Exception ex)
            {
                // The exception is logged with the method tag and false is returned; finally still
                // decides on CancelCheck from the flags.
                AppLogs.MessageLog(ex, "Method [R2Electro.PrintExpense]");
                return false;
            }
            finally
            {
                // Cancel only when a receipt may be open (opened) and was not finished (closed); an
                // early return or exception before the status check leaves nothing to cancel.
                if (!closed && opened) { FPC.CancelCheck(); }
                // Runs on every path, including the failed-connection return.
                CloseConnection();
            }
        }
    }
}
