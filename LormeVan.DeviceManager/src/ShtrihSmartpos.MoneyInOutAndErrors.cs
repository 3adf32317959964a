/*
 * Deposits or withdraws cash on the fiscal device, turns device result codes into messages and
 * recovery steps, and cuts receipts. MoneyInOut opens a fiscal connection, sets the password and
 * amount, then calls CashIncome or CashOutcome and stores the code in the shared resultCode field.
 * CheckError reads that field. It returns true when the caller may go on; on most false paths it
 * has already written _context.Data.Response and closed the connection. CutCheck sets the cut
 * parameters before calling the device cut, on a connection the caller has opened.
 */
using System;
using LormeVan.BusinesLogic;
using LormeVan.Resources;
using Newtonsoft.Json.Linq;

namespace LormeVan.DeviceManager
{
    public partial class ShtrihSmartpos : FiscalPrintBase
    {
        public override bool MoneyInOut()
        {
            // Taken before any step can write Response, so it reflects Response as it stood when
            // the method was entered.
            bool messageIsEmpty = String.IsNullOrEmpty(_context.Data.Response);
            // On this failure the method returns without calling CloseConnection.
            if (!ConnectionOpen(EPrintTypeCode.Fiscal)) return false;

            // Сброс изначальных настроек для работы с ККТ
            FPC.Password = DEFAULT_PASSWORD;           // Пароль доступа к ККТ
            // The sign of the sum only chooses the command below, so the device gets the absolute
            // value: -150.00 gives Summ1 = 150.00 and a CashOutcome call.
            FPC.Summ1 = Math.Abs(_context.Data.SumMoneyInOut);                       // Сумма

            // A zero sum is not positive, so it goes to CashOutcome.
            if (_context.Data.SumMoneyInOut > 0)
                resultCode = FPC.CashIncome();
            else
                resultCode = FPC.CashOutcome();

            // CheckError works on the resultCode just set; false means the error text is already
            // in Response.
            if (!CheckError())
            {
                CloseConnection();
                return false;
            }

            // The message shows the signed sum, so a withdrawal is reported as, for example,
            // -150.00.
            _context.Data.Response = AppLogs.MessageLog(
                $"{_context.Device.Name}. Операция внесения/выплата на сумму {_context.Data.SumMoneyInOut:0.00} выполнена успешно.",
                ELogStatus.Information, messageIsEmpty);

            CloseConnection();
            return true;
        }

        /// <summary>
        /// Проверка ошибок ФП и реагирование на них
        /// </summary>
        /// <returns>Закончить выполнение дальнейших процедур</returns>
        private bool CheckError(EventType eventType = EventType.Standart)
        {
            // Captured once, before any branch writes Response, and passed to each MessageLog call
            // below.
            bool messageIsEmpty = String.IsNullOrEmpty(_context.Data.Response);
            // Проверка на наличие ошибок
            switch (resultCode)
            {
                // True tells the caller to carry on with its next device steps.
                case (int)ErrorFP.NotError:
                    return true;

                // These four codes are connection failures and share one warning.
                case (int)ErrorFP.ConnectTimeout:
                case (int)ErrorFP.PortUsed:
                case (int)ErrorFP.NotAvailablePort:
                case (int)ErrorFP.NotConn:
                    _context.Data.Response = AppLogs.MessageLog(String.Format(Lang.ОтсутствуетСоединенияСУстройством, _context.Device.Name),
                        ELogStatus.Warning, messageIsEmpty);
                    CloseConnection();
                    return false;

                case (int)ErrorFP.NotPaper:
                case (int)ErrorFP.NotPaper34:
                    _context.Data.Response = AppLogs.MessageLog(
                        $"{_context.Device.Name}. Нет бумаги. Проверьте бумагу и повторите операцию.",
                        ELogStatus.Warning, messageIsEmpty);
                    CloseConnection();
                    return false;

                // This warning is only logged, not stored in Response. For an X or Z report it
                // returns true so the report can run. Otherwise it tries a Z report and, if that
                // succeeds, asks the user to repeat the operation.
                case (int)ErrorFP.Session24Hours:
                case (int)ErrorFP.Session24Hours_v2:
                    AppLogs.MessageLog(
                        String.Format(Lang.СменаПревысила24ЧасаБудетПредпринятаПопыткаСнятияZОтчета, _context.Device.Name),
                        ELogStatus.Warning, false);
                    if(eventType == EventType.ReportX || eventType == EventType.ReportZ)
                        return true;
                    // If ReportZ fails, this returns false without closing the connection here,
                    // and Response stays as ReportZ left it.
                    if(!ReportZ(true))
                        return false;
                    _context.Data.Response = String.Format(Lang.СменаПревысила24ЧасаБылоВыполненоСнятиеZОтчетаПовторитеОперацию, _context.Device.Name);
                    CloseConnection();
                    return false;

                case (int)ErrorFP.NotCashInFP:
                    _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Недостаточно наличных в кассе для выполнения операции.", ELogStatus.Warning, messageIsEmpty);
                    CloseConnection();
                    return false;

                // This code is treated like NotError, so the caller continues.
                case (int)ErrorFP.NotForCurrentFP:
                    return true;

                case (int)ErrorFP.NotForCurrentMode:
                    _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Команда не поддерживается в данном режиме", ELogStatus.Warning, messageIsEmpty);
                    CloseConnection();
                    return false;

                case (int)ErrorFP.NotFullPay:
                    _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Cумма всех типов оплаты меньше итога чека.", ELogStatus.Warning, messageIsEmpty);
                    CloseConnection();
                    return false;

                case (int)ErrorFP.BufferFull:
                    _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Слишком много позиций в чеке.", ELogStatus.Warning, messageIsEmpty);
                    CloseConnection();
                    return false;

                // ContinuePrint overwrites resultCode. Only a NotError result lets the caller
                // continue. Any other result closes the connection without writing Response.
                case (int)ErrorFP.WaitCommandPrint:
                    FPC.Password = DEFAULT_PASSWORD;
                    resultCode = FPC.ContinuePrint();
                    if (resultCode == (int)ErrorFP.NotError) return true;
                    CloseConnection();
                    return false;

                // A closed session is an error only for a Z report; every other event type
                // continues.
                case (int)ErrorFP.SessionClose:
                    if (eventType == EventType.ReportZ)
                    {
                        _context.Data.Response = AppLogs.MessageLog(
                            String.Format(Lang.СменаУжеЗакрытаПовторноеСнятиеZОтчетаНеВозможно, _context.Device.Name),
                            ELogStatus.Information, messageIsEmpty);

                        CloseConnection();
                        return false;
                    }

                    return true;

                case (int)ErrorFP.NotCorrectMark:
                    _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Марка не прошла проверку. Пожалуйста свяжитесь со специалистом!", ELogStatus.Warning, messageIsEmpty);
                    CloseConnection();
                    return false;

                case (int)ErrorFP.NoCorrectCardSum:
                    _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Сумма безналичной оплаты больше суммы чека. Проверьте вносимую сумму и повторите операцию.", ELogStatus.Warning, messageIsEmpty);
                    CloseConnection();
                    return false;

                // The user-facing text goes to Response, while the raw resultCode appears only in
                // the second log entry.
                default:
                    // Вывод сообщения об неопознанной ошибке 
                    _context.Data.Response = AppLogs.MessageLog(
                        String.Format(Lang.УстройствоВернулоНеОпознаннуюОшибкуПожалуйстаСвяжитесьСоСпециалистом, _context.Device.Name), ELogStatus.Warning, messageIsEmpty);
                    AppLogs.MessageLog(_context.Device.Name + ". Возникла не опознанная ошибка. Ответ устройства: " + resultCode, ELogStatus.Warning, false);
                    CloseConnection();
                    return false;
            }
        }

        /// <summary>
        /// Функция завершения документа и отрезки чека
        /// </summary>
        private void CutCheck(int FeedLineCount = 3)
        {
            // The password is set again before the cut, just as MoneyInOut sets it before its
            // command.
            FPC.Password = DEFAULT_PASSWORD;

            // Параметры обрезки чеков
            FPC.CutType = true;                        // Полная, а не сокращенная
            FPC.FeedAfterCut = true;                   // Прогон бумаги после обрезки
            // The default of 3 feeds three lines past the knife before the cut.
            FPC.FeedLineCount = FeedLineCount;         // Отрезать чек с отступом на заданное число строк от места попадания на нож

            // The cut command's return value is not stored in resultCode or checked, and this
            // method neither opens nor closes the connection.
            FPC.CutCheck();
        }
    }
}
