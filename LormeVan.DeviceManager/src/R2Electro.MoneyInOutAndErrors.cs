/*
 * Performs a cash deposit or withdrawal on a fiscal printer through the FPC driver object, and
 * turns the driver's numeric result code into a continue-or-stop decision with a user-facing
 * message. MoneyInOut opens a fiscal connection, sets the password and amount on FPC, runs the
 * income or outcome command, and passes the stored ResultCode to CheckError. CheckError maps that
 * code to true or false. On most failures it writes a message to _context.Data.Response and closes
 * the connection, and for some codes it issues further driver commands itself. CutCheck sets the
 * cut options on FPC before cutting the tape.
 */
using LormeVan.BusinesLogic;
using System;

namespace LormeVan.DeviceManager
{
    public partial class R2Electro : FiscalPrintBase
    {
        #region Методы
        /// <summary>
        /// Внесение/Выплата
        /// </summary>
        public override bool MoneyInOut()
        {
            // Captured before any message is written, so it reflects whether a response text
            // already existed on entry. It is then passed as the third argument of
            // AppLogs.MessageLog.
            bool WithoutReportResult = string.IsNullOrEmpty(_context.Data.Response);
            if (!ConnectionOpen(EPrintTypeCode.Fiscal)) return false;
            FPC.Password = DEFAULT_PASSWORD;
            // The driver always receives a non-negative amount, and only the sign chooses the
            // command. For example, -150.00 sets Summ1 to 150.00 and calls CashOutcome. A zero sum
            // also goes to CashOutcome, with Summ1 set to 0.
            FPC.Summ1 = Math.Abs(_context.Data.SumMoneyInOut);
            if (_context.Data.SumMoneyInOut > 0) ResultCode = FPC.CashIncome();
            else ResultCode = FPC.CashOutcome();
            // Closing here also covers CheckError branches that return false without calling
            // CloseConnection themselves, such as a failed ReportZ.
            if (!CheckError())
            {
                CloseConnection();
                return false;
            }
            // The signed sum is formatted with two decimals, so a withdrawal appears as a negative
            // amount in the message.
            _context.Data.Response = AppLogs.MessageLog(string.Format("{0}. Операция внесения/выплата на сумму {1:0.00} выполнена успешно.", _context.Device.Name, _context.Data.SumMoneyInOut), ELogStatus.Success, WithoutReportResult);
            CloseConnection();
            return true;
        }

        /// <summary>
        /// Проверка кода ответа от ККТ
        /// </summary>
        /// <param name="eventType">
        /// Тип выполняемой операции.
        /// </param>
        /// <returns>
        /// true, если код ответа ККТ позволяет продолжить операцию, иначе false
        /// </returns>
        bool CheckError(EventType eventType = EventType.Standart)
        {
            // Recomputed on entry with the same rule as in MoneyInOut, so the caller's earlier
            // messages affect how errors are logged here.
            bool WithoutReportResult = string.IsNullOrEmpty(_context.Data.Response);
            // Any ResultCode with no matching case below, including values outside the enum, falls
            // through to the default branch.
            ErrorFP resultCode = (ErrorFP)ResultCode;
            switch (resultCode)
            {
                case ErrorFP.NotError:
                    {
                        return true;
                    }
                case ErrorFP.ConnectTimeout:
                case ErrorFP.PortUsed:
                case ErrorFP.NotAvailablePort:
                case ErrorFP.NotConn:
                    {
                        _context.Data.Response = AppLogs.MessageLog(string.Format(Resources.Lang.ОтсутствуетСоединенияСУстройством, _context.Device.Name), ELogStatus.Error, WithoutReportResult);
                        CloseConnection();
                        return false;
                    }
                case ErrorFP.NotPaper:
                case ErrorFP.NotPaper34:
                    {
                        _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Нет бумаги. Проверьте бумагу и повторите операцию.", ELogStatus.Error, WithoutReportResult);
                        CloseConnection();
                        return false;
                    }
                case ErrorFP.NotForCurrentMode:
                    {
                        _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Команда не поддерживается в данном режиме", ELogStatus.Error, WithoutReportResult);
                        CloseConnection();
                        return false;
                    }
                case ErrorFP.NotFullPay:
                    {
                        _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Cумма всех типов оплаты меньше итога чека.", ELogStatus.Error, WithoutReportResult);
                        CloseConnection();
                        return false;
                    }
                case ErrorFP.BufferFull:
                    {
                        _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Слишком много позиций в чеке.", ELogStatus.Error, WithoutReportResult);
                        CloseConnection();
                        return false;
                    }
                case ErrorFP.Session24Hours:
                case ErrorFP.Session24Hours_v2:
                    {
                        // This log call always passes false, whatever the state of Response. An X
                        // or Z report proceeds unchanged, because closing the shift is what it
                        // needs anyway.
                        AppLogs.MessageLog(string.Format(Resources.Lang.СменаПревысила24ЧасаБудетПредпринятаПопыткаСнятияZОтчета, _context.Device.Name), ELogStatus.Error, false);
                        if (eventType == EventType.ReportX || eventType == EventType.ReportZ) return true;
                        // For any other operation a Z report is taken to close the overdue shift.
                        // The operation still returns false, so the user must repeat it on the new
                        // shift.
                        if (!ReportZ(true)) return false;
                        _context.Data.Response = string.Format(Resources.Lang.СменаПревысила24ЧасаБылоВыполненоСнятиеZОтчетаПовторитеОперацию, _context.Device.Name);
                        CloseConnection();
                        return false;
                    }
                case ErrorFP.NotCashInFP:
                    {
                        _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Недостаточно наличных в кассе для выполнения операции.", ELogStatus.Error, WithoutReportResult);
                        CloseConnection();
                        return false;
                    }
                case ErrorFP.WaitCommandPrint:
                    {
                        // The code is replaced by the result of ContinuePrint. Only NotError lets
                        // the caller go on. Any other result returns false without setting a
                        // message, so Response keeps its earlier value.
                        FPC.Password = DEFAULT_PASSWORD;
                        ResultCode = FPC.ContinuePrint();
                        if (ResultCode == (int)ErrorFP.NotError)
                        {
                            return true;
                        }
                        else
                        {
                            CloseConnection();
                            return false;
                        }
                    }
                case ErrorFP.SessionClose:
                    {
                        // An already closed shift blocks only a repeated Z report, and it is
                        // logged with Success status. Every other operation continues.
                        if (eventType == EventType.ReportZ)
                        {
                            _context.Data.Response = AppLogs.MessageLog(string.Format(Resources.Lang.СменаУжеЗакрытаПовторноеСнятиеZОтчетаНеВозможно, _context.Device.Name), ELogStatus.Success, WithoutReportResult);
                            CloseConnection();
                            return false;
                        }
                        return true;
                    }
                // This code is treated as success, the same as NotError.
                case ErrorFP.NotForCurrentFP:
                    {
                        return true;
                    }
                case ErrorFP.NotCorrectMark:
                    {
                        _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Марка не прошла проверку. Пожалуйста свяжитесь со специалистом!", ELogStatus.Error, WithoutReportResult);
                        CloseConnection();
                        return false;
                    }
                case ErrorFP.NoCorrectCardSum:
                    {
                        _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Сумма безналичной оплаты больше суммы чека. Проверьте вносимую сумму и повторите операцию.", ELogStatus.Error, WithoutReportResult);
                        CloseConnection();
                        return false;
                    }
                default:
                    {
                        // The user gets a generic message, while the raw numeric code goes only to
                        // a separate log entry.
                        _context.Data.Response = AppLogs.MessageLog(string.Format(Resources.Lang.УстройствоВернулоНеОпознаннуюОшибкуПожалуйстаСвяжитесьСоСпециалистом, _context.Device.Name), ELogStatus.Error, WithoutReportResult);
                        AppLogs.MessageLog($"{_context.Device.Name}. Возникла не опознанная ошибка. Ответ устройства: {ResultCode}", ELogStatus.Error, false);
                        CloseConnection();
                        return false;
                    }
            }
        }

        /// <summary>
        /// Отрезка ленты
        /// </summary>
        void CutCheck(int FeedLineCount = 3)
        {
            // No result code is read or stored here, so a failed cut is not reported to the
            // caller. The feed count defaults to 3 lines after the cut.
            FPC.Password = DEFAULT_PASSWORD;
            FPC.CutType = true;
            FPC.FeedAfterCut = true;
            FPC.FeedLineCount = FeedLineCount;
            FPC.CutCheck();
        }
        #endregion
    }
}
