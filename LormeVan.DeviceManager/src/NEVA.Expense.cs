/*
 * Prints an expense receipt on the NEVA fiscal device through FPC driver calls. It opens the
 * connection, sets the receipt type, partner data and tax system, opens the receipt, registers
 * each print item and each payment, closes the receipt and checks that the document is closed.
 * CheckError follows the driver calls, and the first failure returns false. Two flags let the
 * finally block cancel a receipt that was opened but never confirmed closed, whether it ended on a
 * failed step or an exception.
 */
using System;
using LormeVan.BusinesLogic;
using static LormeVan.BusinesLogic.AppLogs;
using LormeVan.Resources;

namespace LormeVan.DeviceManager
{
    public partial class NEVA : FiscalPrintBase
    {
        /// <summary>
        /// Печатает расходный чек
        /// </summary>
        /// <returns></returns>
        public override bool PrintExpense()
        {
            //запустили чек
            bool openReceiptSuccess = false;
            // Set true only after the closed-document check passes; while it stays false and the
            // receipt is open, finally cancels the receipt.
            bool closeReceiptSuccess = false;

            try
            {
                #region Проверка и открытие подключения

                if (!ConnectionOpen()) return false;

                byte[] arraryPartnerInfo;
                // Partner data is prepared before the receipt type is set and applied right after
                // it, all before openReceipt.
                PreparingPartnerInfo(out arraryPartnerInfo);

                // A RefundClient operation opens a LIBFPTR_RT_BUY receipt; any other operation
                // type opens LIBFPTR_RT_BUY_RETURN.
                FPC.setParam(FPC.LIBFPTR_PARAM_RECEIPT_TYPE, _context.Data.opData.OperType != ECodeOperationType.RefundClient ? FPC.LIBFPTR_RT_BUY_RETURN : FPC.LIBFPTR_RT_BUY);

                ApplyPartnerInfo(arraryPartnerInfo);

                SetTaxSystem();

                FPC.openReceipt();
                // A failure here returns before the open flag is set, so finally sends no cancel
                // for a receipt that never opened.
                if (!CheckError()) return false;

                //чек был запущен
                openReceiptSuccess = true;

                #endregion

                #region Проверка и получение номера документа и номера смены

                // From here on, any false return leads finally to call cancelReceipt.
                if (!GetReceiptShiftNumber()) return false;

                #endregion

                #region Отправка товарных позиций

                if (_context.Data.opData.PrintItems.Count > 0)
                {
                    foreach (ReceiptPrintItem p_item in _context.Data.opData.PrintItems)
                    {
                            // The item is filled from the operation data before it is registered;
                            // the first position the device rejects aborts the whole receipt.
                            methodsFiscal.FillDataRow(p_item, _context.Data);
                            if (!RegistrationPosition(p_item)) return false;
                        
                }
                }
                #endregion

                #region Регистрация оплат

                /* Программируем данные для регистрации сообщения:
                 LIBFPTR_PARAM_PAYMENT_TYPE - тип оплаты
                 LIBFPTR_PARAM_PAYMENT_SUM - сумма оплаты
                 Вызываем метод payment для регистрации оплаты
                 Проверяем результат выполнения операции
                 (все ошибки, которые вернул метод fptr.payment, описаны в п. 1.6)
                */

                foreach (Payment_v2 p in _context.Data.opData.Payments)
                {
                    FPC.setParam(FPC.LIBFPTR_PARAM_PAYMENT_TYPE, PaidMode(p.PayType));
                    // Each payment is sent as its own type and sum, with the sum converted to
                    // double for the driver.
                    FPC.setParam(FPC.LIBFPTR_PARAM_PAYMENT_SUM, Convert.ToDouble(p.PaySum));
                    FPC.payment();

                    if (!CheckError()) return false;
                }

                #endregion

                #region Закрытие чека

                /* Программируем закрытие чека
                 Вызываем метод closeReceipt для регистрации сообщения
                 Проверяем результат выполнения операции
                 (все ошибки, которые вернул метод fptr.closeReceipt, описаны в п. 1.6)
                */
                FPC.closeReceipt();
                if (!CheckError()) return false;

                #endregion

                #region Проверка закрытия и документа и его допечатывание

                // The loop body always returns, so a negative result works as a single failure
                // check. The error is shown to the user and logged with the device error code, and
                // finally then cancels the receipt.
                while (FPC.checkDocumentClosed() < 0)
                {
                    _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Не удалось закрыть или допечатать документ.", ELogStatus.Error, isOpenMsgBox);
                    AppLogs.MessageLog(_context.Device.Name + ". Не удалось закрыть или допечатать документ. \nОтвет устройства: " + FPC.errorCode().ToString(), ELogStatus.Error);
                    return false;
                }
                #endregion

                closeReceiptSuccess = true;

                Info(Lang.ЧекРаспечатанУспешноДокументЗакрыт, _context.Device.Name, _context.Data.ReceiptNumber);
                return true;
            }
            catch (Exception e)
            {
                // Any exception, including one thrown by a driver call, replaces the response with
                // a generic message and is logged as a warning; finally still runs.
                _context.Data.Response = string.Format(Lang.УстройствоВернулоНеОпознаннуюОшибкуПожалуйстаСвяжитесьСоСпециалистом, _context.Device.Name);
                AppLogs.MessageLog(e, "Method [NEVA.PrintExpense]", ELogStatus.Warning, false, true);
                return false;
            }
            finally
            {
                // Cancels only a receipt that openReceipt accepted and that was not confirmed
                // closed.
                if(!closeReceiptSuccess && openReceiptSuccess)
                    FPC.cancelReceipt();
            }
        }

    }
}
