/*
 * Drives a card payment terminal through the DualConnector COM components, which are late-bound by
 * ProgID and used through dynamic. Send (sale or refund) and the three report methods follow one
 * path: Load creates the link object and two packet objects, Connection initialises resources on
 * the link, the request packet is filled and passed to Exchange, and the outcome is written to the
 * shared DataTemplate. The user message goes into Response and, on success, the receipt goes into
 * BankSlip. Their finally blocks call CloseConnection, which frees, disposes and clears the link,
 * while the request and response packets stay alive and are reused. Failures come back as false
 * plus a message rather than as exceptions.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.Models.Devices_v3;
using LormeVan.Resources;
using Newtonsoft.Json;
using static LormeVan.DeviceManager.Scripts;

namespace LormeVan.DeviceManager
{
    public class PosDualConnector : IPos
    {
        /// <summary>
        /// Result codes of InitResources and Exchange that get their own handling; any other value
        /// cast to EFunc falls into the default branches.
        /// </summary>
        private enum EFunc { NotError = 0, NotAvalible = 13 }

        /// <summary>
        /// OperationCode values written to the request packet; Send picks between sale and refund,
        /// and the report methods use the report codes.
        /// </summary>
        private const int CodeSale = 1;
        private const int CodeRefundSale = 29;
        /// <summary>
        /// ControlReport and ReportX both send this code and differ only in the CommandMode2 value
        /// they set.
        /// </summary>
        private const int CodeReportX = 63;
        private const int CodeReportZ = 59;
        private const int CodeControlReport = 7;

        /// <summary>
        /// Passed as the timeout argument of every Exchange call.
        /// </summary>
        private const int TIME_OUT = 180000;

        /// <summary>
        /// Late-bound COM type and instance for the link; the instance is created again for each
        /// operation because CloseConnection sets it to null.
        /// </summary>
        private Type ConnectorObject;
        private dynamic Connector;
        /// <summary>
        /// Request and Response packets are created once and kept, so fields set by one operation
        /// remain on the packet for the next.
        /// </summary>
        private Type RequestObject;
        private dynamic Request;
        private Type ResponseObject;
        private dynamic Response;

        private DataTemplate data;
        private PosDevice device;
        /// <summary>
        /// Last code from InitResources or Exchange, shared between Connection and the operation
        /// that called it.
        /// </summary>
        private int resultCode;

        private string currencyCode;
        private string terminalID;

        public PosDualConnector(PosDevice device, DataTemplate data)
        {
            this.device = device;
            this.data = data;
            this.terminalID = device.SerialNumber;
            // A blank or whitespace-only currency code in the device settings falls back to the
            // fixed default.
            this.currencyCode = string.IsNullOrWhiteSpace(device.CurrencyCode) ? "643" : device.CurrencyCode;
        }

        /// <summary>
        /// Creates the link object only when the type or the instance is missing; returns false
        /// with a logged message in data.Response when the ProgID is not registered or creation
        /// fails.
        /// </summary>
        private bool LoadConnector()
        {
            try
            {
                // Connector is dynamic, so the && expression is typed dynamic and has to be cast
                // to bool before it can be negated.
                if (!(bool)(ConnectorObject != null && Connector != null))
                {
                    // Установка компоненты
                    ConnectorObject = Type.GetTypeFromProgID("DualConnector.DCLink", false);
                    if (ConnectorObject == null)
                    {
                        data.Response = AppLogs.MessageLog("DualConnector [DCLink]. Не найдена компонента.", ELogStatus.Error);
                        return false;
                    }

                    // Привязка к компоненте
                    Connector = Activator.CreateInstance(ConnectorObject);

                    // Проверка привязки
                    if (Connector == null)
                    {
                        data.Response = AppLogs.MessageLog("DualConnector [DCLink]. Не удается создать объект компоненты.", ELogStatus.Error);
                        return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                // COM activation failures surface as exceptions whose message carries the error
                // code; this code gets a driver-not-installed warning, and anything else gets the
                // generic one.
                if (ex.Message.Contains("80070002"))
                    data.Response = AppLogs.MessageLog(ex, $"{device.Name}. Не удаётся создать объект компоненты, вероятно не установлен драйвер DualConnector.", ELogStatus.Warning);
                else
                    data.Response = AppLogs.MessageLog(ex, $"{device.Name}. Возникла не опознанная ошибка. Продолжить работу с устройством не возможно.", ELogStatus.Warning);
                return false;
            }
        }

        private bool LoadRequest()
        {
            try
            {
                if (!(bool)(RequestObject != null && Request != null))
                {
                    // Установка компоненты
                    RequestObject = Type.GetTypeFromProgID("DualConnector.SAPacket", false);
                    if (RequestObject == null)
                    {
                        data.Response = AppLogs.MessageLog("DualConnector [SAPacket]. Не найдена компонента.", ELogStatus.Error);
                        return false;
                    }

                    // Привязка к компоненте
                    Request = Activator.CreateInstance(RequestObject);

                    // Проверка привязки
                    if (Request == null)
                    {
                        data.Response = AppLogs.MessageLog("DualConnector [SAPacket]. Не удается создать объект компоненты.", ELogStatus.Error);
                        return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                data.Response = AppLogs.MessageLog(ex, $"DualConnector [SAPacket]. Возникла не опознанная ошибка. Продолжить работу с устройством не возможно.", ELogStatus.Warning);
                return false;
            }
        }

        /// <summary>
        /// Uses the same ProgID as LoadRequest, giving a separate packet instance that Exchange
        /// fills with the terminal's answer.
        /// </summary>
        private bool LoadResponse()
        {
            try
            {
                if (!(bool)(ResponseObject != null && Response != null))
                {
                    // Установка компоненты
                    ResponseObject = Type.GetTypeFromProgID("DualConnector.SAPacket", false);
                    if (ResponseObject == null)
                    {
                        data.Response = AppLogs.MessageLog("DualConnector [SAPacket]. Не найдена компонента.", ELogStatus.Error);
                        return false;
                    }

                    // Привязка к компоненте
                    Response = Activator.CreateInstance(ResponseObject);

                    // Проверка привязки
                    if (Response == null)
                    {
                        data.Response = AppLogs.MessageLog("DualConnector [SAPacket]. Не удается создать объект компоненты.", ELogStatus.Error);
                        return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                data.Response = AppLogs.MessageLog(ex, $"DualConnector [SAPacket]. Возникла не опознанная ошибка. Продолжить работу с устройством не возможно.", ELogStatus.Warning);
                return false;
            }
        }

        /// <summary>
        /// Stops at the first failing step, whose loader has already written data.Response.
        /// Components created before the failure stay in their fields and are reused on the next
        /// call.
        /// </summary>
        private bool Load()
        {
            if (!LoadConnector()) return false;
            if (!LoadRequest()) return false;
            if (!LoadResponse()) return false;

            AppLogs.Info($"{device.Name}. Выполнена загрузка компонентов.");
            return true;
        }

        /// <summary>
        /// Card-type report: same operation code as ReportX, told apart only by CommandMode2 21
        /// instead of 20. Any nonzero Exchange code is treated as an error, and the response status
        /// is not checked.
        /// </summary>
        public bool ControlReport()
        {
            try
            {
                if (!Load())
                    return false;

                if (!Connection())
                    return false;

                Request.CurrencyCode = currencyCode;
                Request.OperationCode = CodeReportX;
                Request.CommandMode2 = 21;
                Request.TerminalID = terminalID;

                // Both packets are passed by ref so the component may replace them; Response is
                // read only after a zero result.
                resultCode = Connector.Exchange(ref Request, ref Response, TIME_OUT);

                if (resultCode != 0)
                {
                    data.Response = AppLogs.MessageLog($"Ошибка [{resultCode}] снятия отчёта по всем типам карт по терминалу. Обратитесь к специалисту.", ELogStatus.Error);
                    return false;
                }

                data.BankSlip = Response.ReceiptData;
                data.Response = AppLogs.MessageLog($"Х-отчет по картам [краткий отчет] выполнен успешно!", ELogStatus.Warning);

                return true;
            }
            catch (Exception e)
            {
                data.Response = AppLogs.MessageLog(e, "Ошибка снятия отчёта по всем типам карт по терминалу. Обратитесь к специалисту.", ELogStatus.Warning);
                return false;
            }
            finally
            {
                // Runs even when Load or Connection failed; CloseConnection returns early if the
                // link was never created.
                CloseConnection();
            }
        }

        /// <summary>
        /// Must run after Load, since it calls the link created there. Code 0 succeeds, 13 sets a
        /// plain message without logging, and any other code is logged with its raw value.
        /// </summary>
        private bool Connection()
        {
            // Установить соединение с обменным сервером
            resultCode = Connector.InitResources();

            switch ((EFunc)resultCode)
            {
                case EFunc.NotError: return true;
                case EFunc.NotAvalible:
                    data.Response = "Не удалось соединиться. Терминал не доступен.";
                    return false;

                default:
                    data.Response = AppLogs.MessageLog($"Не удалось соединениться с DualConnector. Ответ: {resultCode}", ELogStatus.Warning);
                    return false;
            }
        }

        /// <summary>
        /// Totals reconciliation: unlike the X reports, the result code is switched on, so 13 gets
        /// a terminal-unavailable message, and failure messages are set directly without logging.
        /// CommandMode2 is not set here, so the packet keeps whatever value an earlier operation
        /// left.
        /// </summary>
        public bool ReportZ()
        {
            try
            {
                if (!Load()) return false;
                if (!Connection()) return false;

                Request.CurrencyCode = currencyCode;
                Request.OperationCode = CodeReportZ;
                Request.TerminalID = terminalID;

                resultCode = Connector.Exchange(ref Request, ref Response, TIME_OUT);
                switch ((EFunc)resultCode)
                {
                    case EFunc.NotError:
                        {
                            data.BankSlip = Response.ReceiptData;
                            data.Response = AppLogs.MessageLog("Сверка итогов по терминалу выполнена успешно!", ELogStatus.Warning);
                            return true;
                        }

                    case EFunc.NotAvalible:
                        data.Response = "Не удалось выполнить сверку итогов. Терминал не доступен.";
                        return false;

                    default:
                        data.Response = $"Ошибка [{resultCode}] выполения сверки итогов по терминалу. Обратитесь к специалисту.";
                        return false;
                }
            }
            catch (Exception ex)
            {
                data.Response = AppLogs.MessageLog(ex, "Ошибка выполнения сверки итогов по терминалу. Обратитесь к специалисту.", ELogStatus.Warning);
                return false;
            }
            finally
            {
                CloseConnection();
            }
        }

        public bool ReportX()
        {
            try
            {
                if (!Load())
                    return false;

                if (!Connection())
                    return false;

                Request.CurrencyCode = currencyCode;
                Request.OperationCode = CodeReportX;
                Request.CommandMode2 = 20;
                Request.TerminalID = terminalID;

                resultCode = Connector.Exchange(ref Request, ref Response, TIME_OUT);

                if (resultCode != 0)
                {
                    data.Response = AppLogs.MessageLog($"Ошибка [{resultCode}] снятия краткого отчёта по терминалу. Обратитесь к специалисту.", ELogStatus.Error);
                    return false;
                }

                data.BankSlip = Response.ReceiptData;
                data.Response = AppLogs.MessageLog($"Х-отчет по картам [краткий отчет] выполнен успешно!", ELogStatus.Warning);
                return true;
            }
            catch (Exception e)
            {
                data.Response = AppLogs.MessageLog(e, "Ошибка снятия краткого отчёта по терминалу. Обратитесь к специалисту.", ELogStatus.Warning);
                return false;
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Declared async with no await, so it completes synchronously with false and an
        /// unsupported-command message.
        /// </summary>
        public async Task<bool> PayQrAsync(System.Threading.CancellationToken token)
        {
            data.Response = string.Format(Lang._0НеПоддерживаемаяКоманда1ДляДанногоУстройства, device.Name, nameof(PayQrAsync));
            return false;
        }

        /// <summary>
        /// Sale or refund for the card payment of the current operation. A zero Exchange code only
        /// means the exchange ran; Response.Status must still be 1 for the call to succeed.
        /// </summary>
        public bool Send()
        {
            try
            {
                if (!Load())
                    return false;

                if (!Connection())
                    return false;

                // Takes the first payment with PayType 3; if there is none, payment is null and
                // the next line throws, which the catch turns into the generic failure message.
                Payment_v2 payment = data.opData.Payments.FirstOrDefault(p => p.PayType == 3);
                // The amount goes as a string in minor units: PaySum 12.34 becomes 1234.0 and then
                // "1234"; Convert.ToInt32 rounds any fraction left after scaling to the nearest
                // integer, with halves going to even.
                Request.Amount = Convert.ToInt32(payment.PaySum * 100).ToString();
                Request.CurrencyCode = currencyCode;
                // Any operation type other than Sale is sent as a refund.
                Request.OperationCode = data.opData.OperType == ECodeOperationType.Sale ? CodeSale : CodeRefundSale;
                Request.TerminalID = terminalID;

                resultCode = Connector.Exchange(ref Request, ref Response, TIME_OUT);

                if (resultCode != 0)
                {
                    data.Response = AppLogs.MessageLog($"Ошибка [{resultCode}] проведения операции по терминалу. Обратитесь к специалисту.", ELogStatus.Error);
                    return false;
                }

                if (!CheckStatusCode(Response.Status, data))
                    return false;

                data.BankSlip = Response.ReceiptData;
                data.Response = "Успешно";

                return true;
            }
            catch (Exception ex)
            {
                data.Response = AppLogs.MessageLog(ex, "Ошибка проведения операции по терминалу. Обратитесь к специалисту.", ELogStatus.Warning);
                return false;
            }
            finally
            {
                CloseConnection();
            }
        }

        public void CheckTransaction(bool isSuccessfully)
        {
        }

        /// <summary>
        /// Maps the terminal status of a transaction to a user message. Only status 1 returns true;
        /// every other value, listed or not, sets data.Response and returns false.
        /// </summary>
        private bool CheckStatusCode(int statusCode, DataTemplate data)
        {
            switch (statusCode)
            {
                case -1: data.Response = "Не возможно провести операцию по терминалу. Не получен номер транзакции."; break;
                case 0: data.Response = "Не возможно провести операцию по терминалу. Транзакция не выполнена."; break;
                case 1: return true;
                case 13: data.Response = "Не возможно провести операцию по терминалу. Нет связи с устройством."; break;
                case 16: data.Response = "Не возможно провести операцию по терминалу. Транзакция отклонена."; break;
                case 34: data.Response = "Не возможно провести операцию по терминалу. Нет соединения."; break;
                case 53: data.Response = "Не возможно провести операцию по терминалу. Операция прервана."; break;

                default:
                    data.Response = $"Ошибка [{statusCode}] проведения операции по терминалу. Обратитесь к специалисту.";
                    break;
            }

            return false;
        }

        /// <summary>
        /// Releases the link after each operation. Exceptions are only logged, so cleanup inside a
        /// finally block cannot replace the operation's result.
        /// </summary>
        private void CloseConnection()
        {
            try
            {
                // The Connector field is cleared after Dispose so that the next Load creates it again.
                if (Connector == null) return;
                // FreeResources pairs with InitResources in Connection and runs before Dispose,
                // including when Connection failed or was never reached.
                Connector.FreeResources();
                Connector.Dispose();
                Connector = null;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [PosDualConnector.CloseConnection]", ELogStatus.Warning);
            }
        }
    }
}
