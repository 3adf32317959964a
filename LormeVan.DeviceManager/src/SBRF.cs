/*
 * Drives a bank card terminal through a COM component found by its ProgID, created once and kept
 * in static fields so every call uses the same instance. Each public operation first runs LoadFP,
 * clears the component, calls NFun with a function code and maps the integer result to success or
 * to a logged message stored in data.Response. On success it reads the "Cheque" string into
 * data.BankSlip. Sale adds up the bank-terminal payment rows, sets department and amount, then
 * runs a purchase or a refund and moves the transaction to the pending state. CheckTransaction
 * later confirms or cancels it, and it returns false unless some earlier operation has already
 * created the component.
 */
using LormeVan.BusinesLogic;
using static LormeVan.DeviceManager.Scripts;
using System;
using System.Data;
using System.Threading;

namespace LormeVan.DeviceManager
{
    public static class SBRF
    {
        /// <summary>
        /// COM type resolved from the ProgID. LoadFP treats the component as loaded only when both
        /// this and FPC are non-null.
        /// </summary>
        static Type FPObject;

        /// <summary>
        /// Late-bound component instance, so NFun, SParam, GParamString and Clear are resolved at
        /// run time. It is shared, so the confirm or cancel in CheckTransaction goes to the same
        /// instance that ran Sale.
        /// </summary>
        static dynamic FPC;

        /// <summary>
        /// Holds both function codes passed to NFun (Purchase, Refund, WaitTransaction and others)
        /// and result codes NFun returns (NotError, NotConn, CancelPay and others), with one shared
        /// set of values.
        /// </summary>
        private enum EFunc : int
        {
            NotError = 0,
            NotConn = 99,
            Purchase = 4000,
            NotUseTransaction = 4141,
            NotCorrectDepartment = 4191,
            Refund = 4002,
            RefundWithCancel = 4003,
            CancelPay = 2000,
            WaitTransaction = 6003,
            CancelTransaction = 6004,
            ConfirmTransaction = 6001,
        }

        /// <summary>
        /// Returns true at once when the component is cached. The ProgID lookup passes false for
        /// throwOnError, so an unregistered component yields null and a warning instead of an
        /// exception. If FPObject resolves but creation fails, FPC stays null and the next call
        /// retries.
        /// </summary>
        static bool LoadFP(ref DataTemplate data)
        {
            try
            {
                if (FPObject != null && FPC != null) return true;
                FPObject = Type.GetTypeFromProgID("SBRFSRV.Server", false);
                if (FPObject == null)
                {
                    data.Response = AppLogs.MessageLog("Не найдена компонента Сбербанка.", ELogStatus.Warning);
                    return false;
                }
                FPC = Activator.CreateInstance(FPObject);

                if (FPC == null)
                {
                    data.Response = AppLogs.MessageLog("Сбербанк. Не удается создать объект компоненты.", ELogStatus.Warning);
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                data.Response = AppLogs.MessageLog(e, "Сбербанк. Возникла не опознанная ошибка. Продолжить работу с устройством не возможно.", isShowInTrayForm: true);
                return false;
            }
        }

        /// <summary>
        /// Needs no DataTemplate, so failures are only logged and never reach a caller's Response.
        /// </summary>
        public static bool CheckTransaction(bool IsSuccessfully = true)
        {
            if (FPC == null) return false;
            // Example: the default true sends 6001 (ConfirmTransaction), and false sends 6004
            // (CancelTransaction).
            var Signal = IsSuccessfully ? (int)EFunc.ConfirmTransaction : (int)EFunc.CancelTransaction;
            int res = FPC.NFun((int)Signal);

            // Logged before the result is checked, so the message appears even when the terminal
            // call fails.
            if (IsSuccessfully)
                AppLogs.MessageLog("Подтверждение транзакции.");
            else
                AppLogs.MessageLog("Отклонение транзакции.", ELogStatus.Warning);

            // Only 0 returns true. 2000 is logged as a cancellation and any other code as a
            // generic error, and both return false.
            switch (res)
            {
                case (int)EFunc.NotError:
                    return true;
                case (int)EFunc.CancelPay:
                    AppLogs.MessageLog($"Отмена [{res}] проведения операции по терминалу.", ELogStatus.Warning);
                    break;
                default:
                    AppLogs.MessageLog($"Ошибка [{res}] проведения операции по терминалу. Обратитесь к специалисту.", ELogStatus.Warning);
                    break;
            }
            return false;
        }

        public static bool ControlReport(ref DataTemplate data)
        {
            try
            {
                int res = 0;
                if (!LoadFP(ref data)) return false;

                // Clears the component before the call so parameters left from an earlier
                // operation, such as Amount or Department, are not sent with it.
                FPC.Clear();
                res = FPC.NFun(7000);

                switch (res)
                {
                    case (int)EFunc.NotError:
                        break;
                    case (int)EFunc.NotConn:
                        data.Response = AppLogs.MessageLog($"Отсутствует соединение [{res}] с терминалом. Обратитесь к специалисту.", ELogStatus.Warning); 
                        return false;
                    default:
                        data.Response = AppLogs.MessageLog($"Ошибка [{res}] снятия отчёта по всем типам карт по терминалу. Обратитесь к специалисту.", ELogStatus.Warning);
                        return false;
                }

                // The slip is read before Clear is called again, and it is also written to the log
                // in full.
                data.BankSlip = FPC.GParamString("Cheque");
                FPC.Clear();
                data.Response = AppLogs.MessageLog("Отчет по всем типам карт [полный отчет] выполнен успешно!");
                AppLogs.MessageLog("Cheque от терминала:\n" + data.BankSlip);

                return true;
            }
            catch (Exception e)
            {
                data.Response = AppLogs.MessageLog(e, "Ошибка снятия отчёта по всем типам карт по терминалу. Обратитесь к специалисту.", isShowInTrayForm: true);
                return false;
            }
        }

        /// <summary>
        /// When isControlReport is true, ControlReport runs first and its result is ignored. A
        /// failure there does not stop this method, and its message in data.Response is replaced by
        /// whatever the steps below write.
        /// </summary>
        public static bool ReportZ(ref DataTemplate data, bool isControlReport = true)
        {
            try
            {
                if (isControlReport)
                {
                    ControlReport(ref data);
                    // Three-second pause between the two terminal calls.
                    Thread.Sleep(3000);
                }

                int res = 0;
                if (!LoadFP(ref data)) return false;

                FPC.Clear();
                res = FPC.NFun(6000);

                switch (res)
                {
                    case (int)EFunc.NotError:
                        break;
                    case (int)EFunc.NotConn:
                        data.Response = AppLogs.MessageLog($"Отсутствует соединение [{res}] с терминалом. Обратитесь к специалисту.", ELogStatus.Warning);
                        return false;
                    default:
                        data.Response = AppLogs.MessageLog($"Ошибка [{res}] выполения сверки итогов по терминалу. Обратитесь к специалисту.", ELogStatus.Warning);
                        return false;
                }

                data.BankSlip = FPC.GParamString("Cheque");
                FPC.Clear();
                data.Response = AppLogs.MessageLog("Сверка итогов по терминалу выполнена успешно!");
                AppLogs.MessageLog("Cheque от терминала:\n" + data.BankSlip);

                return true;
            }
            catch (Exception e)
            {
                data.Response = AppLogs.MessageLog(e, "Ошибка выполнения сверки итогов по терминалу. Обратитесь к специалисту.", isShowInTrayForm: true);
                return false;
            }
        }

        /// <summary>
        /// Unlike the other reports, it does not call Clear after reading the slip. The next
        /// operation's leading Clear resets the component instead.
        /// </summary>
        public static bool ReportX(ref DataTemplate data)
        {
            try
            {
                int res = 0;
                if (!LoadFP(ref data)) return false;

                FPC.Clear();

                res = FPC.NFun(7004);

                switch (res)
                {
                    case (int)EFunc.NotError:
                        break;
                    case (int)EFunc.NotConn:
                        data.Response = AppLogs.MessageLog($"Отсутствует соединение [{res}] с терминалом. Обратитесь к специалисту.", ELogStatus.Warning);
                        return false;
                    default:
                        data.Response = AppLogs.MessageLog($"Ошибка [{res}] снятия краткого отчёта по терминалу. Обратитесь к специалисту.", ELogStatus.Warning);
                        return false;
                }

                data.BankSlip = FPC.GParamString("Cheque");

                data.Response = AppLogs.MessageLog("Х-отчет по картам [краткий отчет] выполнен успешно!");
                AppLogs.MessageLog("Cheque от терминала:\n" + data.BankSlip);

                return true;
            }
            catch (Exception e)
            {
                data.Response = AppLogs.MessageLog(e, "Ошибка снятия краткого отчёта по терминалу. Обратитесь к специалисту.", isShowInTrayForm: true);
                return false;
            }
        }

        /// <summary>
        /// Оплата из PosService: Sale, вопрос кассиру (возврат с отменой) передаётся в данные операции (opData.SetResponse)
        /// </summary>
        public static bool Send(DataTemplate data, int DepartmentPOS = 0)
        {
            // Wires a Devices_v2 whose ChangeResponse handler hands the question and code to
            // data.opData.SetResponse. When opData is null, the handler sets IsResult to false.
            var device = new Devices_v2();
            device.ChangeResponse += (sender, e) => e.IsResult = data.opData?.SetResponse(e.Response, e.ResponseCode) ?? false;
            return Sale(ref data, device, DepartmentPOS);
        }

        /// <summary>
        /// The caller supplies the Devices_v2 that answers the refund question. Send is one way of
        /// building it.
        /// </summary>
        public static bool Sale(ref DataTemplate data, Devices_v2 device, int DepartmentPOS = 0)
        {
            try
            {
                int res = 0;
                string InvNumber = string.Empty;
                int Total = 0;
                decimal d = 0;

                if (!LoadFP(ref data)) return false;

                // Only rows whose ID is 3 are added. Sum and ID values that cannot convert throw
                // and end in the catch block.
                foreach (DataRow row in data.dtPayClientSum.Rows)
                {
                    if (Convert.ToInt32(row["ID"]) == 3) //банковский терминал
                        d += Convert.ToDecimal(row["Sum"]);
                }

                // Converts to minor units. Example: 150.75 and 49.25 give 200.00, which becomes
                // 20000. Convert.ToInt32 rounds half to even, so 10.005 becomes 1000.5 and then
                // 1000. With no matching rows, 0 is sent.
                Total = Convert.ToInt32(d * 100);

                // Работа с терминалом
                FPC.Clear();
                // Department and amount are set after Clear so that the following NFun call uses
                // them.
                SetDepartment(DepartmentPOS);
                Amount(Total);

                // Only TypeOperation 2 is a purchase. Every other value takes the refund branch.
                if (data.TypeOperation == 2) //продажа
                {
                    res = (int)FPC.NFun((int)EFunc.Purchase); //Продажа с указанной суммой
                }
                else //возврат
                {
                    // A true answer runs RefundWithCancel (4003). False runs Refund (4002).
                    if (device.SetResponse("Для возврата в пределах текущей смены работы терминала выберите [Отмена операции], иначе выберите [Возврат].", 1))
                        res = (int)FPC.NFun((int)EFunc.RefundWithCancel);
                    else
                        res = (int)FPC.NFun((int)EFunc.Refund);
                }

                // 0 and 4141 continue. 4191 returns false without setting data.Response, so it
                // keeps its earlier value.
                switch (res)
                {
                    case (int)EFunc.NotError:
                        break;
                    case (int)EFunc.NotUseTransaction:
                        AppLogs.MessageLog("Сообщение с кодом 4141 от терминала проигнорировано", ELogStatus.Warning);
                        break;
                    case (int)EFunc.NotCorrectDepartment:
                        AppLogs.MessageLog("Номер отдела превышает количество настроенных отделов в терминале", ELogStatus.Warning);
                        return false;
                    case (int)EFunc.CancelPay:
                        data.Response = AppLogs.MessageLog($"Отмена [{res}] проведения операции по терминалу или превышено время ожидания ответа.", ELogStatus.Warning);
                        return false;
                    case (int)EFunc.NotConn:
                        data.Response = AppLogs.MessageLog($"Отсутствует соединение [{res}] с терминалом. Обратитесь к специалисту.", ELogStatus.Warning);
                        return false;
                    default:
                        data.Response = AppLogs.MessageLog($"Ошибка [{res}] проведения операции по терминалу. Обратитесь к специалисту.", ELogStatus.Warning);
                        return false;
                }

                // Runs only after a successful or ignored first result. The transaction stays
                // pending until CheckTransaction confirms or cancels it.
                res = (int)FPC.NFun((int)EFunc.WaitTransaction); //перевести транзакцию в неподтвержденное состояние
                AppLogs.MessageLog("Перевод транзакции в не подтвержденнное состояние.");

                // There is no NotConn case here, so 99 falls to the generic error message.
                switch (res)
                {
                    case (int)EFunc.NotError:
                        break;
                    case (int)EFunc.NotUseTransaction:
                        AppLogs.MessageLog("Сообщение с кодом 4141 от терминала проигнорировано", ELogStatus.Warning);
                        break;
                    case (int)EFunc.CancelPay:
                        data.Response = AppLogs.MessageLog($"Отмена [{res}] проведения операции по терминалу или превышено время ожидания ответа.", ELogStatus.Warning);
                        return false;
                    default:
                        data.Response = AppLogs.MessageLog($"Ошибка [{res}] проведения операции по терминалу. Обратитесь к специалисту.", ELogStatus.Warning);
                        return false;
                }

                // Response is set to a fixed string instead of a logged message, and the slip is
                // not written to the log.
                data.BankSlip = FPC.GParamString("Cheque");
                data.Response = "Успешно";

                return true;
            }
            catch (Exception e)
            {
                data.Response = AppLogs.MessageLog(e, "Ошибка проведения операции по терминалу. Обратитесь к специалисту.", isShowInTrayForm: true);
                return false;
            }
        }

        /// <summary>
        /// Total is in minor units, as computed in Sale.
        /// </summary>
        static void Amount(int Total)
        {
            FPC.SParam("Amount", Total);
        }

        /// <summary>
        /// Sends the department number as given. The terminal reports 4191 when it exceeds the
        /// configured departments.
        /// </summary>
        static void SetDepartment(int DepartmentPOS)
        {
            FPC.SParam("Department", DepartmentPOS);
        }
    }
}
