/*
 * Prints a correction receipt on the fiscal register through the FPC driver object. It packs the
 * correction date and number into one TLV block, sets the receipt type and correction attributes,
 * opens the receipt, registers each item and each non-zero payment, then closes and checks the
 * document. Each open, payment and close step is followed by CheckError, and any later failure or
 * exception makes the finally block cancel the open receipt.
 */
using LormeVan.BusinesLogic;
using LormeVan.Resources;
using System;
using RestSharp;
using Newtonsoft.Json;
using System.Windows.Forms;
using System.Security.AccessControl;
using ESCPOS_NET.Utilities;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Класс драйвера ФР NEVA Г.Н.с2.0(ШТРИХ)
    /// </summary>
    public partial class NEVA : FiscalPrintBase
    {
        #region Коррекция прихода и расхода

        /// <summary>
        /// Коррекция поступления денег на кассу + коррекция расхода
        /// </summary>
        /// <returns>false - Ошибка</returns>
        public override bool PrintCorrect()
        {
			// These two flags drive the cleanup in finally: only a receipt that was opened but not
			// confirmed closed is cancelled.
			bool documentOpen = false;
			bool documentClosed = false;

			try
            {
                //Обрабатывает режим блокировки устройства
                if (!ConnectionOpen())
                {
                    return false;
                }

                //***************************************
                FPC.setParam(1178, _context.Data.opData.ReceiptCorrection.Date.Date);
                FPC.setParam(1179, _context.Data.opData.ReceiptCorrection.Number);

                // Builds a TLV from the two parameters just set (1178 date, 1179 number), so both
                // setParam calls must come first; the bytes read back are passed as tag 1174
                // below.
                FPC.utilFormTlv();
                byte[] value = (byte[])FPC.getParamByteArray(FPC.LIBFPTR_PARAM_TAG_VALUE);

                // CorrectionIncome gives a sell correction; any other operation type gives a
                // sell-return correction.
                FPC.setParam(FPC.LIBFPTR_PARAM_RECEIPT_TYPE,
                    _context.Data.opData.OperType == ECodeOperationType.CorrectionIncome
                        ? FPC.LIBFPTR_RT_SELL_CORRECTION
                        : FPC.LIBFPTR_RT_SELL_RETURN_CORRECTION);
                FPC.setParam(1173, _context.Data.opData.ReceiptCorrection.Type);
                FPC.setParam(1174, value);

                //***************************************
                if (!string.IsNullOrWhiteSpace(_context.Data.opData.ReceiptCorrection.FiscalSign))
                    FPC.setParam(1192, _context.Data.opData.ReceiptCorrection.FiscalSign);

                SetTaxSystem();

                //***************************************
                //Открытие чека
                FPC.openReceipt();
                if (!CheckError()) return false;
                // Set only after openReceipt passes CheckError, so a failed open never triggers
                // cancelReceipt.
                documentOpen = true;

                //СТ *Д 193 - Проверяем, что необходимо сменить смену
                if (!GetReceiptShiftNumber()) return false;

                if (_context.Data.opData.PrintItems.Count > 0)
                    foreach (ReceiptPrintItem item in _context.Data.opData.PrintItems)
                    {
                        //Заполняем недостающие данные для регистрации - Учет доп. реквизитов для позиций
                        methodsFiscal.FillDataRow(item, _context.Data);
                        // Runs after FillDataRow has completed the item's data; a false result
                        // aborts, and the finally block cancels the open receipt.
                        if (!RegistrationPosition(item)) return false;
                    }

                //Позиции смешанной оплаты
                foreach (Payment_v2 _pay in _context.Data.opData.Payments)
                    if (_pay.PaySum != 0)
                    {
                        // Only payments with a non-zero sum reach here; for example, 500 cash plus
                        // 0 card sends a single payment call.
                        FPC.setParam(FPC.LIBFPTR_PARAM_PAYMENT_TYPE, PaidMode(_pay.PayType));
                        FPC.setParam(FPC.LIBFPTR_PARAM_PAYMENT_SUM, Convert.ToDouble(_pay.PaySum));
                        FPC.payment();
                        if (!CheckError()) return false;
                    }

                FPC.closeReceipt();
				if (!CheckError()) return false;

				// A negative result means the document could not be closed or finished printing;
				// the user gets the general message, and the device error code goes only to the
				// log.
				if (FPC.checkDocumentClosed() < 0)
				{
					_context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Не удалось закрыть или допечатать документ.", ELogStatus.Error, isOpenMsgBox);
					AppLogs.MessageLog(_context.Device.Name + ". Не удалось закрыть или допечатать документ. " + "\nОтвет устройства: " + FPC.errorCode().ToString(), ELogStatus.Error);
					return false;
				}

				documentClosed = true;
				AppLogs.Info(Lang.ЧекРаспечатанУспешноДокументЗакрыт, _context.Device.Name, _context.Data.ReceiptNumber);
				return true;
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [ATOLDTO10.PrintCorrect]", ELogStatus.Critical, false, true);
                return false;
            }
			finally
			{
				// Covers every return false after openReceipt and any exception, so the device is
				// asked to cancel the receipt.
				if (!documentClosed & documentOpen)
				{
					FPC.cancelReceipt();
				}
			}
		}
		#endregion
	}
}
