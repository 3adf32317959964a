/*
 * Drives fiscal operations on the device through the FPC driver object: closing the shift with a Z
 * report, cash deposits and withdrawals, sending agent and supplier attributes, and cutting the
 * receipt. Each driver call stores its result in ResultCode, and CheckError then turns that code
 * into pass or fail. On failure CheckError usually writes a message to data.Response and closes
 * the connection. isFirst is read from data.Response before any step can overwrite it and is
 * passed to AppLogs.MessageLog. If a shift has run over 24 hours, CheckError calls ReportZ(true)
 * and asks the operator to repeat the operation.
 */
using LormeVan.BusinesLogic;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.Transactions;
using System.Windows.Forms;

namespace LormeVan.DeviceManager
{
    public partial class ShtrihM : IDisposable
    {
        #region Приватные функции
        #region SendAgentData()
        /// <summary>
        /// Copies the agent and supplier columns of one goods row into device attributes.
        /// </summary>
        private void SendAgentData(DataRow good)
        {
            // A DBNull cell gives an empty string from ToString, so a row with a missing or blank
            // AgentType sends no attributes.
            if (String.IsNullOrWhiteSpace(good["AgentType"].ToString())) return;
            SetAttribute(AttributeNumber.AgentType, good["AgentType"].ToString());
            SetAttribute(AttributeNumber.SupplierIdentity, good["SupplierIdentity"].ToString());
            SetAttribute(AttributeNumber.SupplierData, good["SupplierPhone"].ToString());
            SetAttribute(AttributeNumber.SupplierPhone, good["SupplierPhone"].ToString());
            SetAttribute(AttributeNumber.SupplierName, good["SupplierName"].ToString());
        }
        #endregion
        #region Фискальные операции
        #region Z отчет
        public bool ReportZ(bool IsAuto = false)
        {
            // Read before the try block so the catch handler still has the state data.Response had
            // before this run.
            var isFirst = String.IsNullOrEmpty(data.Response);
            try
            {
                if (!ConnectionOpen(EPrintTypeCode.Fiscal)) return false;
                // CheckError here tests the code left by the preceding steps. Passing ReportZ
                // makes an already closed shift stop with a message. An over-24-hour shift is let
                // through, so this check does not start a second automatic Z report.
                CheckOpenDocument();

                if (!CheckError(EventType.ReportZ)) return false;

                if (IsOnlineFP)
                {
                    // Online fiscal storage closes the shift in two steps, begin-close then close.
                    // Operator attributes can only be sent between these two steps.
                    ResultCode = FPC.FNBeginCloseSession();

                    if (!CheckError(EventType.Standart))
                    {
                        CloseConnection();
                        return false;
                    }

                    // The operator is sent only when both the name and the identity code are
                    // non-blank; otherwise the shift closes without operator data.
                    if (!String.IsNullOrWhiteSpace(data.User) && !String.IsNullOrWhiteSpace(data.UserUCode))
                    {
                        //Закрываем сессию с переданными данными об операторе
                        SetAttribute(AttributeNumber.OperatorName, data.User);
                        SetAttribute(AttributeNumber.OperatorIdentityNumber, data.UserUCode);
                    }
                    ResultCode = FPC.FNCloseSession();
                }
                else ResultCode = FPC.PrintReportWithCleaning();

                if (!CheckError(EventType.ReportZ))
                {
                    AppLogs.MessageLog("ШтрихМ. Ошибка снятия Z отчета.", ELogStatus.Warning);
                    CloseConnection();
                    return false;
                }

                // Poll until the device returns one of these three codes, or the same code twice
                // in a row. Any other new result keeps the loop spinning.
                int previousCode;
                // Worked case: if the previous code is 0, the loop exits at once on a first result
                // of 0. If it first gets 7 and then 7 again, it stops on the repeat.
                do { previousCode = ResultCode; ResultCode = FPC.WaitForPrinting(); } while (ResultCode != -34 && ResultCode != 80 && ResultCode != 0 && ResultCode != previousCode);
                if (!CheckError(EventType.ReportX)) return false;

                // The cash register value is read after printing settles and saved for the caller.
                data.ReportCashSum = GetCashReg();
                // Only the automatic Z report started from CheckError records a receipt row; a
                // manual call with IsAuto false skips it.
                if (IsAuto) Receipts.InsertReceipt(ECodeOperationType.REG, 0, data.ReceiptNumber, (int)EReceiptType.ReportZ, data.FiscalPrinterName, data.ReportCashSum);

                AppLogs.MessageLog("ШтрихМ. Z отчет снят успешно.", ELogStatus.Success);
                CloseConnection();
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including one from ConnectionOpen, is logged into data.Response,
                // and the method returns false after closing the connection.
                data.Response = AppLogs.MessageLog(ex, "ШтрихМ. Возникла не опознанная ошибка. Пожалуйста свяжитесь со специалистом!", ELogStatus.Error, isFirst);
                CloseConnection();
                return false;
            }
        }
        #endregion
        #region Внесение/выплата
        public override bool MoneyInOut()
        {
            var isFirst = String.IsNullOrEmpty(data.Response);
            if (!ConnectionOpen(EPrintTypeCode.Fiscal)) return false;

            FPC.Password = DEFAULT_PASSWORD;
            // The sign of data.SumMoneyInOut selects the operation, and the device gets the
            // absolute amount. For example, -150.50 sends 150.50 through CashOutcome. A zero sum
            // also takes the CashOutcome branch.
            FPC.Summ1 = Math.Abs(data.SumMoneyInOut);

            if (data.SumMoneyInOut > 0) ResultCode = FPC.CashIncome();
            else ResultCode = FPC.CashOutcome();

            if (!CheckError())
            {
                CloseConnection();
                return false;
            }

            data.Response = AppLogs.MessageLog(String.Format("ШтрихМ. Операция внесения/выплата на сумму {0:0.00} выполнена успешно.", data.SumMoneyInOut), ELogStatus.Success, isFirst);
            CloseConnection();
            return true;
        }
        #endregion
        #region Проверка ошибок
        /// <summary>
        /// Maps ResultCode to a pass or fail result. It passes on NotError and NotForCurrentFP, and
        /// on some cases that depend on eventType. Most failing branches write a message to
        /// data.Response and close the connection.
        /// </summary>
        private bool CheckError(EventType eventType = EventType.Standart)
        {
            var isFirst = String.IsNullOrEmpty(data.Response);
            switch ((ErrorFP)ResultCode)
            {
                case ErrorFP.NotError:
                    return true;
                case ErrorFP.NotConn:
                case ErrorFP.NotTimeout:
                case ErrorFP.NotCorrectData:
                    data.Response = AppLogs.MessageLog("ШтрихМ. Отсутствует соединения с устройством", ELogStatus.Warning, isFirst);
                    CloseConnection();
                    return false;
                case ErrorFP.NotForCurrentFP:
                    return true;
                case ErrorFP.NotForCurrentMode:
                    data.Response = AppLogs.MessageLog("ШтрихМ. Команда не поддерживается в данном режиме", ELogStatus.Warning, isFirst);
                    CloseConnection();
                    return false;
                case ErrorFP.NotPaper34:
                case ErrorFP.NotPaper:
                    data.Response = AppLogs.MessageLog("ШтрихМ. Нет бумаги. Проверьте бумагу и повторите операцию.", ELogStatus.Warning, isFirst);
                    CloseConnection();
                    return false;
                case ErrorFP.NotFullPay:
                    data.Response = AppLogs.MessageLog("ШтрихМ. Cумма всех типов оплаты меньше итога чека.", ELogStatus.Warning, isFirst);
                    CloseConnection();
                    return false;
                case ErrorFP.NotCashInFP:
                    data.Response = AppLogs.MessageLog("ШтрихМ. Недостаточно наличных в кассе для выполнения операции.", ELogStatus.Warning, isFirst);
                    CloseConnection();
                    return false;
                case ErrorFP.SessionClose:
                    // An already closed shift is an error only when trying to close it again; for
                    // other operations it is accepted.
                    if (eventType == EventType.ReportZ)
                    {
                        data.Response = AppLogs.MessageLog("ШтрихМ. Смена уже закрыта. Повторное снятие Z отчета не возможно.", ELogStatus.Success, isFirst);
                        CloseConnection();
                        return false;
                    }
                    return true;
                case ErrorFP.Session24Hours:
                    AppLogs.MessageLog("ШтрихМ. Смена превысила 24 часа. Будет предпринята попытка снятия Z отчета.", ELogStatus.Warning);

                    // X and Z reports continue as they are. This also keeps the nested
                    // ReportZ(true) call from recursing back into another automatic Z report.
                    if (eventType == EventType.ReportX || eventType == EventType.ReportZ) { return true; }

                    // After a successful automatic Z report the method still returns false. The
                    // interrupted operation is aborted, and data.Response tells the operator to
                    // repeat it.
                    if (!ReportZ(true)) return false; //Если операция была не статус запроса, снимаем Z отчет автоматически
                    data.Response = "ШтрихМ. Смена превысила 24 часа, было выполнено снятие Z отчета, повторите операцию.";
                    CloseConnection(); //На этом делаем return. Если был запрос с кассы продолжим после повтора
                    return false;
                case ErrorFP.WaitCommandPrint:
                    // The device is waiting for a continue-print command; it passes only if
                    // ContinuePrint itself returns NotError. A failure here sets no message in
                    // data.Response.
                    FPC.Password = DEFAULT_PASSWORD;
                    ResultCode = FPC.ContinuePrint();
                    if (ResultCode == (int)ErrorFP.NotError) return true;

                    CloseConnection();
                    return false;
                case ErrorFP.NotCorrectMark:
                    data.Response = AppLogs.MessageLog("ШтрихМ. Марка не прошла проверку. Пожалуйста свяжитесь со специалистом!", ELogStatus.Warning, isFirst);
                    CloseConnection();
                    return false;
                default:
                    data.Response = AppLogs.MessageLog("ШтрихМ. Устройство вернуло не опознанную ошибку. Пожалуйста свяжитесь со специалистом!", ELogStatus.Warning, isFirst);
                    // The raw device code goes only to the log, and the operator sees the generic
                    // text set just above.
                    AppLogs.MessageLog("ШтрихМ. Возникла не опознанная ошибка. Ответ устройства: " + ResultCode.ToString(), ELogStatus.Warning);
                    CloseConnection();
                    return false;
            }
        }
        #endregion
        #region CutCheck(int FeedLineCount = 3)
        /// <summary>
        /// Cuts the receipt after feeding FeedLineCount lines, three by default. It does not store
        /// the driver result in ResultCode.
        /// </summary>
        private void CutCheck(int FeedLineCount = 3)
        {
            FPC.Password = DEFAULT_PASSWORD;
            FPC.CutType = true;
            FPC.FeedAfterCut = true;
            FPC.FeedLineCount = FeedLineCount;
            FPC.CutCheck();
        }
        #endregion
        #endregion
        #endregion
    }
}
