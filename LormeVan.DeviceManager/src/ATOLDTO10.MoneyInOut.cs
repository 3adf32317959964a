/*
 * Records a cash deposit or withdrawal on the ATOL fiscal device: it opens the connection, logs
 * the operator in, sends the absolute sum and picks income or outcome by its sign. The device
 * error code decides the response and result, and an open receipt is cancelled before the
 * operation is retried.
 */
using System;

namespace LormeVan.DeviceManager
{
    public partial class ATOLDTO10
    {
        public static bool MoneyInOut(ref Scripts.DataTemplate data)
        {
            // Taken before any branch overwrites data.Response, so each log call sees whether a
            // response existed on entry.
            bool isEmpty = String.IsNullOrEmpty(data.Response);
            if (!ConnectionOpen(ref data))
                return false;
            // Устанавливаем параметры.
            FPC.setParam((int)AttributeNumber.OperatorName, data.User);
            FPC.setParam((int)AttributeNumber.OperatorIdentityNumber, data.UserUCode);
            // A non-zero result returns here without writing data.Response.
            if (FPC.operatorLogin() != 0)
                return false;
            FPC.setParam(FPC.LIBFPTR_PARAM_SUM, Convert.ToDouble(Math.Abs(data.SumMoneyInOut)));
            // Zero takes the withdrawal branch; -150.00 sends 150.00 as a payout.
            if (data.SumMoneyInOut > 0)
                FPC.cashIncome();
            else
                FPC.cashOutcome();

            switch ((ErrorFP)FPC.errorCode())
            {
                case ErrorFP.NotError:
                    data.Response = BusinesLogic.AppLogs.MessageLog($"АТОЛ. Операция внесения/выплата на сумму {data.SumMoneyInOut:0.00} выполнена успешно.", BusinesLogic.ELogStatus.Success, isEmpty);
                    return true;
                case ErrorFP.NotCashInFP:
                    data.Response = BusinesLogic.AppLogs.MessageLog($"АТОЛ. Не достаточно наличных в кассе для выплаты.", BusinesLogic.ELogStatus.Error, isEmpty);
                    return false;
                case ErrorFP.ReceiptOpen:
                    BusinesLogic.AppLogs.MessageLog($"АТОЛ. Открыт фискальный чек. Будет предпринята попытка закрытия ранее открытого чека.", BusinesLogic.ELogStatus.Error, false);
                    FPC.cancelReceipt();
                    if (!CheckError(ref data)) return false;
                    // Retries from the start, reopening the connection and logging the operator in
                    // again.
                    return MoneyInOut(ref data);
                default:
                    data.Response = BusinesLogic.AppLogs.MessageLog($"АТОЛ. Не удалось выполнить операцию внесения\\выплаты. Пожалуйста обратитесь к специалисту.", BusinesLogic.ELogStatus.Error, isEmpty);
                    // This entry goes only to the log and carries the device's numeric code.
                    BusinesLogic.AppLogs.MessageLog($"АТОЛ. Не удалось выполнить операцию внесения\\выплаты. Ответ устройства:" + FPC.errorCode().ToString(), BusinesLogic.ELogStatus.Error);
                    return false;
            }
        }
    }
}
