/*
 * Takes a closing-shift (Z) report on an ATOL fiscal device. It opens the connection, sets the
 * cashier's name and identity number, logs the operator in, runs the report and checks that the
 * document closed. It then reads the last fiscal document number into data.ReceiptNumber. Any
 * failed step returns false.
 */
using Microsoft.Win32;
using LormeVan.BusinesLogic;
using System;

namespace LormeVan.DeviceManager
{
    public partial class ATOLDTO10
    {
        /// <summary>
        /// Снятие Z отчета
        /// </summary>
        public static bool ReportZ(ref Scripts.DataTemplate data, bool IsAuto = false)
        {
            // This is read before the try, so the catch gets whether Response was empty on entry.
            bool WithMessage = string.IsNullOrEmpty(data.Response);
            try
            {
                if (!ConnectionOpen(ref data))
                    return false;

                FPC.setParam(AttributeNumber.OperatorName, data.User); // устанавлиаваем параметры
                FPC.setParam(AttributeNumber.OperatorIdentityNumber, data.UserUCode);

                // The operator parameters must be set before operatorLogin. A nonzero result
                // returns false without logging.
                if (FPC.operatorLogin()!= 0) //вход кассира
                    return false;

                FPC.setParam(FPC.LIBFPTR_PARAM_REPORT_TYPE, FPC.LIBFPTR_RT_CLOSE_SHIFT); // снятие Z отчета
                if (FPC.report()!=0)
                {
                    AppLogs.MessageLog("АТОЛ. Ошибка снятия Z отчета.", ELogStatus.Error);
                    CheckError(ref data);
                    return false;
                }
                // If checkDocumentClosed returns a negative value the error code is logged
                // and false is returned.
                if (FPC.checkDocumentClosed() < 0) // проверяем закрытие документа
                {
                    AppLogs.MessageLog("АТОЛ. Не удалось закрыть или допечатать документ.", ELogStatus.Error, true);
                    AppLogs.MessageLog("АТОЛ. Не удалось закрыть или допечатать документ. \nОтвет устройства: " + FPC.errorCode().ToString(), ELogStatus.Error);
                    return false;
                }
                // The last document is queried only after the Z report closes, so the number read
                // next belongs to that report.
                FPC.setParam(FPC.LIBFPTR_PARAM_FN_DATA_TYPE, FPC.LIBFPTR_FNDT_LAST_DOCUMENT); // запрашиваем последний документ на который получим перечень параметров
                FPC.fnQueryData();
                data.ReceiptNumber = (int)FPC.getParamInt(FPC.LIBFPTR_PARAM_DOCUMENT_NUMBER); // полученные параметры загоняем в чек
                // Only automatic runs are written to receipt history.
                if (IsAuto) //Запись в историю
                    Receipts.InsertReceipt(ECodeOperationType.CreateDublicat, 0, data.ReceiptNumber, 6, data.FiscalPrinterName, 0, string.Empty);

                AppLogs.MessageLog("АТОЛ. Z отчет снят успешно.", ELogStatus.Success);

                return true;
            }
            catch (Exception ex)
            {
                // Exceptions store the logged message in data.Response and return false.
                data.Response = AppLogs.MessageLog(ex, "АТОЛ. Возникла не опознанная ошибка. Пожалуйста свяжитесь со специалистом!", ELogStatus.Success, WithMessage, true);
                return false;
            }
        }
    }
}
