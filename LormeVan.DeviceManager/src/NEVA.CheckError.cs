/*
 * Turns the fiscal printer's last error code into a success flag for the caller. For most codes it
 * puts a message into the response and logs it. For an open receipt or a shift over 24 hours it
 * first tries to recover: it cancels the receipt or takes a Z report. Even when that works it
 * still returns false, so the operation has to be repeated.
 */
#region
#endregion

using LormeVan.BusinesLogic;
using LormeVan.Resources;

namespace LormeVan.DeviceManager
{
    //COM
    public partial class NEVA : FiscalPrintBase
    {
        /// <summary>
        /// Returns true only for NotError. Every other branch returns false, so false does not mean
        /// that no recovery was attempted.
        /// </summary>
        private bool CheckError()
        {
            // The code is read once and cast to ErrorFP; any value without a case falls through to
            // default.
            switch ((ErrorFP)FPC.errorCode())
            {
                case ErrorFP.NotError:
                    return (true);
                case ErrorFP.NotPaper:
                    _context.Data.Response = AppLogs.MessageLog($@"{_context.Device.Name}. Закончилась бумага в аппарате, установите новую ленту.", ELogStatus.Error, isOpenMsgBox);
                    // Cancels the receipt after a paper-out so it does not stay open; the result
                    // of the cancel is not checked here.
                    FPC.cancelReceipt();
                    return (false);
                case ErrorFP.InvalidPositionCount:
                    _context.Data.Response = AppLogs.MessageLog($@"{_context.Device.Name}. Ограничение в ФР, невозможно провести больше 10 позиций в одном чеке.", ELogStatus.Error, isOpenMsgBox);
                    return (false);
                case ErrorFP.NotLoginOperator:
                    _context.Data.Response = AppLogs.MessageLog($@"{_context.Device.Name}. Проблема с регистрацией кассира в фискальном регистраторе. Пожалуйста свяжитесь со специалистом!", ELogStatus.Error, isOpenMsgBox);
                    // A second log entry without the message-box flag records the raw device code,
                    // read again from errorCode().
                    AppLogs.MessageLog($@"{_context.Device.Name}. Проблема с регистрацией кассира в фискальном регистраторе. Ответ устройства: " + FPC.errorCode().ToString(), ELogStatus.Error);
                    return (false);
                case ErrorFP.ReceiptRefundOpen:
                case ErrorFP.ReceiptSaleOpen:
                case ErrorFP.ReceiptOpen:
                    // This notice is only logged, with no message box, because the user-facing
                    // message is set after the cancel.
                    AppLogs.MessageLog(string.Format(Lang.ОткрытФискальныйЧекБудетПредпринятаПопыткаЗакрытияРанееОткрытогоЧека, _context.Device.Name), ELogStatus.Error, false);
                    FPC.cancelReceipt();
                    // Checks again after the cancel. If the cancel raised its own error, that
                    // branch has already set the response, so the method returns false straight
                    // away.
                    if (!CheckError())
                    {
                        return (false);
                    }
                    // Reached only after a clean cancel; the operation still fails so the caller
                    // repeats it on a fresh receipt.
                    _context.Data.Response = AppLogs.MessageLog(string.Format(Lang.БылаВыполненаОтменаЧекаПовторитеОперацию, _context.Device.Name), ELogStatus.Error, isOpenMsgBox);
                    return (false);
                case ErrorFP.Session24Hours:
                    AppLogs.MessageLog(string.Format(Lang.СменаПревысила24ЧасаБудетПредпринятаПопыткаСнятияZОтчета, _context.Device.Name), ELogStatus.Error, false);
                    // If ReportZ reports failure, false is returned without setting a response in
                    // this branch.
                    if (!ReportZ(true))
                    {
                        return (false);
                    }
                    // Unlike the other branches, this response is assigned directly and not passed
                    // through AppLogs.
                    _context.Data.Response = string.Format(Lang.СменаПревысила24ЧасаБылоВыполненоСнятиеZОтчетаПовторитеОперацию, _context.Device.Name);
                    return (false);
                case ErrorFP.SyncTime:
                    _context.Data.Response = AppLogs.MessageLog(string.Format(Lang.ВозниклаПроблемаССинхронизациейВремениНаУстройстве, _context.Device.Name), ELogStatus.Error, isOpenMsgBox);
                    return (false);
                case ErrorFP.SessionClose:
                    _context.Data.Response = AppLogs.MessageLog(string.Format(Lang.СменаУжеЗакрытаПовторноеСнятиеZОтчетаНеВозможно, _context.Device.Name), ELogStatus.Warning, isOpenMsgBox);
                    return (false);
                case ErrorFP.FullDataFD:
                    _context.Data.Response = AppLogs.MessageLog($@"{_context.Device.Name}. Ресурс хранения ФД исчерпан. Возможно давно не передавались данные в ОФД.", ELogStatus.Warning, isOpenMsgBox);
                    return (false);
                case ErrorFP.DENIED_BY_LICENSE:
                    _context.Data.Response = AppLogs.MessageLog($@"{_context.Device.Name}. Команда не разрешена введенными кодами защиты / лицензиями ККТ.", ELogStatus.Warning, isOpenMsgBox);
                    return (false);
                case ErrorFP.NotCashInFP:
                    _context.Data.Response = AppLogs.MessageLog(string.Format(Lang.НеДостаточноНаличныхВКассеДляВыплаты, _context.Device.Name), ELogStatus.Error, isOpenMsgBox);
                    return (false);
                case ErrorFP.MarkNotChecked:
                    _context.Data.Response = AppLogs.MessageLog($@"{_context.Device.Name}. Код маркировки не проверен в фискальном накопителе.", ELogStatus.Error, isOpenMsgBox);
                    return (false);
                default:
                    _context.Data.Response = AppLogs.MessageLog(string.Format(Lang.УстройствоВернулоНеОпознаннуюОшибкуПожалуйстаСвяжитесьСоСпециалистом, _context.Device.Name), ELogStatus.Error, isOpenMsgBox);
                    // Logs the raw code, read again from the device, so unknown values can be
                    // identified later.
                    AppLogs.MessageLog($@"{_context.Device.Name}. Возникла не опознанная ошибка. Ответ устройства: " + FPC.errorCode().ToString(), ELogStatus.Error, false);
                    return (false);
            }
        }               
    }
}
