using System;
using LormeVan.BusinesLogic;
using LormeVan.Resources;

namespace LormeVan.DeviceManager
{
    public partial class NEVA : FiscalPrintBase
    {
        /// <summary>
        /// The sign of SumMoneyInOut picks cash income or cash outcome, and the result is true only
        /// when the device reports no error.
        /// </summary>
        public override bool MoneyInOut()
        {
            if (!ConnectionOpen()) return false;

            if (!OperatorLogin()) return false;

            // The device gets the absolute value, since the branch below sets the direction:
            // -150.00 sends 150.00 as a cash outcome.
            FPC.setParam(FPC.LIBFPTR_PARAM_SUM, Convert.ToDouble(Math.Abs(_context.Data.SumMoneyInOut)));

            // A zero sum also takes the outcome branch.
            if (_context.Data.SumMoneyInOut > 0)
            {
                FPC.cashIncome();
            }
            else
            {
                FPC.cashOutcome();
            }

            switch ((ErrorFP)FPC.errorCode())
            {
                case ErrorFP.NotError:
                    _context.Data.Response =
                        AppLogs.MessageLog(string.Format("{0}. Операция внесения/выплата на сумму {1:0.00} выполнена успешно.", _context.Device.Name, _context.Data.SumMoneyInOut), ELogStatus.Information, isOpenMsgBox);
                    return true;
                case ErrorFP.NotCashInFP:
                    _context.Data.Response =
                        AppLogs.MessageLog(string.Format(Lang.НеДостаточноНаличныхВКассеДляВыплаты, _context.Device.Name), ELogStatus.Error, isOpenMsgBox);
                    return false;
                // An open receipt blocks the operation, so it is cancelled and the whole method
                // runs again, reconnecting and logging in anew.
                case ErrorFP.ReceiptOpen:
                    AppLogs.MessageLog(string.Format(Lang.ОткрытФискальныйЧекБудетПредпринятаПопыткаЗакрытияРанееОткрытогоЧека, _context.Device.Name), ELogStatus.Error, false);
                    FPC.cancelReceipt();
                    if(!CheckError()) return false;
                    return MoneyInOut();
                default:
                    _context.Data.Response =
                        AppLogs.MessageLog(string.Format("{0}. Не удалось выполнить операцию внесения/выплаты. Пожалуйста обратитесь к специалисту.", _context.Device.Name), ELogStatus.Error, isOpenMsgBox);
                    // This second entry records the raw device error code for diagnosis, without a
                    // message box.
                    AppLogs.MessageLog(_context.Device.Name + ". Не удалось выполнить операцию внесения/выплаты. Ответ устройства:" + FPC.errorCode().ToString(), ELogStatus.Error);
                    return false;
            }
        }

        /// <summary>
        /// Opening the drawer needs only a connection, not an operator login, and reports no
        /// result.
        /// </summary>
        public override void OpenDrawer()
        {
            if (!ConnectionOpen()) return;

            FPC.openDrawer();
        }
    }
}
