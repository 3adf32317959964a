/*
 * Drives a card payment terminal through COM components looked up by ProgID: one connector object
 * and two packet objects, one sent as the request and one filled as the response. All three are
 * created on first use and cached in static fields, so every Arcus2 instance in the process shares
 * them. Each operation first calls Load, then sets an operation code on the request (a sale also
 * sets amount and currency), calls Connector.Exchange and writes the outcome text and any slip
 * into the DataTemplate. Failures never throw to the caller: each public operation returns false
 * and leaves a message in data.Response.
 */
using System;
using LormeVan.BusinesLogic;
using static LormeVan.DeviceManager.Scripts;

namespace LormeVan.DeviceManager
{
    public class Arcus2 : IPos
    {
        /// <summary>
        /// Sent as Request.OperationCode; Sale picks CodeSale or CodeRefundSale by
        /// data.TypeOperation, and each report method sends its own code.
        /// </summary>
        private const int CodeSale = 1;
        private const int CodeRefundSale = 3;
        private const int CodeReportX = 8;
        private const int CodeReportZ = 10;
        private const int CodeControlReport = 7;

        /// <summary>
        /// Static COM types and instances shared by all instances; each loader returns early only
        /// when both its type and its instance are non-null, so a failed creation is retried on the
        /// next call.
        /// </summary>
        private static Type ConnectorObject;
        private static dynamic Connector;
        private static Type RequestObject;
        private static dynamic Request;
        private static Type ResponseObject;
        private static dynamic Response;

        /// <summary>
        /// Holds the return value of the last Exchange call; any value other than EFunc.NotError
        /// (0) counts as a failure.
        /// </summary>
        private int ResultCode { get; set; }
        private string CurrencyCode { get; set; }

        public Arcus2(string CurrencyCode = "643")
        {
            // A null, empty or whitespace-only argument falls back to "643"; the value is sent
            // unchanged as Request.CurrencyCode in Sale.
            this.CurrencyCode = string.IsNullOrWhiteSpace(CurrencyCode) ? "643" : CurrencyCode;
        }

        private readonly DataTemplate data;
        private readonly Models.Devices_v3.PosDevice device;

        /// <summary>
        /// Терминал из PosService: валюта устройства, данные чека data
        /// </summary>
        public Arcus2(Models.Devices_v3.PosDevice device, DataTemplate data) : this(device?.CurrencyCode)
        {
            // When device is null, the chained constructor receives null from device?.CurrencyCode
            // and so uses the default currency.
            this.device = device;
            this.data = data;
        }

        #region IPos

        /// <summary>
        /// Sends the stored data through a local variable to the ref overload; Sale chooses sale or
        /// refund itself.
        /// </summary>
        public bool Send() { var d = data; return Sale(ref d); }

        public bool ReportX() { var d = data; return ReportX(ref d); }

        public bool ReportZ() { var d = data; return ReportZ(ref d); }

        public bool ControlReport() { var d = data; return ControlReport(ref d); }

        public void CheckTransaction(bool isSuccessfully)
        {
            //НЕ ИСПОЛЬЗУЕТСЯ
        }

        public System.Threading.Tasks.Task<bool> PayQrAsync(System.Threading.CancellationToken token)
        {
            // QR payment is not offered by this terminal: the message names the device and the
            // command, and the task completes at once with false.
            data.Response = string.Format(Resources.Lang._0НеПоддерживаемаяКоманда1ДляДанногоУстройства, device?.Name, "PayQrAsync");
            return System.Threading.Tasks.Task.FromResult(false);
        }

        #endregion

        private bool LoadConnector(ref DataTemplate data)
        {
            try
            {
                if (ConnectorObject != null && Connector != null)
                    return true;

                // With throwOnError set to false an unregistered ProgID yields null rather than an
                // exception, which the check below turns into a warning.
                ConnectorObject = Type.GetTypeFromProgID("ArcCom.PCPOSTConnectorObj.1", false);

                if (ConnectorObject == null)
                {
                    data.Response = AppLogs.MessageLog("Arcus2 [PCPOSTConnector]. Не найдена компонента.", ELogStatus.Warning, false);
                    return false;
                }

                Connector = Activator.CreateInstance(ConnectorObject);

                if (Connector == null)
                {
                    data.Response = AppLogs.MessageLog("Arcus2 [PCPOSTConnector]. Не удается создать объект компоненты.", ELogStatus.Warning, false);
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                // Anything thrown while resolving or creating the component is logged as an error
                // and reported through data.Response.
                data.Response = AppLogs.MessageLog(ex, "Arcus2 [PCPOSTConnector]. Возникла не опознанная ошибка. Продолжить работу с устройством не возможно.", ELogStatus.Error, false, true);
                return false;
            }
        }

        private bool LoadRequest(ref DataTemplate data)
        {
            try
            {
                if (RequestObject != null && Request != null)
                    return true;

                // LoadResponse resolves the same ProgID, so Request and Response are two separate
                // instances of one packet component.
                RequestObject = Type.GetTypeFromProgID("ArcCom.SAPacketObj.1", false);

                if (RequestObject == null)
                {
                    data.Response = AppLogs.MessageLog("Arcus2 [SAPacketRequest]. Не найдена компонента.", ELogStatus.Warning, false);
                    return false;
                }

                Request = Activator.CreateInstance(RequestObject);

                if (Request == null)
                {
                    data.Response = AppLogs.MessageLog("Arcus2 [SAPacketRequest]. Не удается создать объект компоненты.", ELogStatus.Warning, false);
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                data.Response = AppLogs.MessageLog(ex, "Arcus2 [SAPacketRequest]. Возникла не опознанная ошибка. Продолжить работу с устройством не возможно.", ELogStatus.Error, false, true);
                return false;
            }
        }

        private bool LoadResponse(ref DataTemplate data)
        {
            try
            {
                if (ResponseObject != null && Response != null)
                    return true;

                ResponseObject = Type.GetTypeFromProgID("ArcCom.SAPacketObj.1", false);

                if (ResponseObject == null)
                {
                    data.Response = AppLogs.MessageLog("Arcus2 [SAPacketResponse]. Не найдена компонента.", ELogStatus.Warning, false);
                    return false;
                }

                Response = Activator.CreateInstance(ResponseObject);

                if (Response == null)
                {
                    data.Response = AppLogs.MessageLog("Arcus2 [SAPacketResponse]. Не удается создать объект компоненты.", ELogStatus.Warning, false);
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                data.Response = AppLogs.MessageLog(ex, "Arcus2 [SAPacketResponse]. Возникла не опознанная ошибка. Продолжить работу с устройством не возможно.", ELogStatus.Error, false, true);
                return false;
            }
        }

        /// <summary>
        /// Loads the connector, then the request, then the response, stopping at the first failure;
        /// components loaded before it stay cached, and the failing loader's message is left in
        /// data.Response.
        /// </summary>
        private bool Load(ref DataTemplate data)
        {
            if (!LoadConnector(ref data))
                return false;
            else if (!LoadRequest(ref data))
                return false;
            else if (!LoadResponse(ref data))
                return false;
            else
                return true;
        }

        public bool ControlReport(ref DataTemplate data)
        {
            try
            {
                if (!Load(ref data)) return false;

                // Only OperationCode is set here; any other fields keep the values earlier
                // operations left on the shared Request.
                Request.OperationCode = CodeControlReport;

                ResultCode = Connector.Exchange(Request, Response, 0);

                // Here the failure text is returned without being written to the log, unlike the
                // ReportX and Sale failure paths.
                if ((EFunc)ResultCode != EFunc.NotError)
                {
                    data.Response = $"Ошибка [{ResultCode}] снятия отчёта по всем типам карт по терминалу. Обратитесь к специалисту.";
                    return false;
                }

                // The receipt text from the terminal is kept so the caller can print it.
                data.BankSlip = Response.Slip;

                // The success text is logged with error status and is also returned through
                // data.Response.
                data.Response = AppLogs.MessageLog("Отчет по всем типам карт [полный отчет] выполнен успешно!", ELogStatus.Error, false);

                AppLogs.MessageLog($"Cheque от терминала:\n{data.BankSlip}", ELogStatus.Error, false);

                return true;
            }
            catch (Exception ex)
            {
                data.Response = AppLogs.MessageLog(ex, "Ошибка снятия отчёта по всем типам карт по терминалу. Обратитесь к специалисту.", ELogStatus.Error, false, true);
                return false;
            }
        }

        public bool ReportZ(ref DataTemplate data)
        {
            try
            {
                if (!Load(ref data)) return false;

                Request.OperationCode = CodeReportZ;

                ResultCode = Connector.Exchange(Request, Response, 0);

                if ((EFunc)ResultCode != EFunc.NotError)
                {
                    data.Response = $"Ошибка [{ResultCode}] выполения сверки итогов по терминалу. Обратитесь к специалисту.";
                    return false;
                }

                // Same flow as ControlReport, differing only in the operation code sent and the
                // messages.
                data.BankSlip = Response.Slip;

                data.Response = AppLogs.MessageLog("Сверка итогов по терминалу выполнена успешно!", ELogStatus.Error, false);

                AppLogs.MessageLog($"Cheque от терминала:\n{data.BankSlip}", ELogStatus.Error, false);

                return true;
            }
            catch (Exception ex)
            {
                data.Response = AppLogs.MessageLog(ex, "Ошибка выполнения сверки итогов по терминалу. Обратитесь к специалисту.", ELogStatus.Error, false, true);
                return false;
            }
        }

        public bool ReportX(ref DataTemplate data)
        {
            try
            {
                if (!Load(ref data)) return false;

                Request.OperationCode = CodeReportX;

                ResultCode = Connector.Exchange(Request, Response, 0);

                if ((EFunc)ResultCode != EFunc.NotError)
                {
                    // Unlike the other report methods, a failed exchange here is also logged as a
                    // warning.
                    data.Response = AppLogs.MessageLog($"Ошибка [{ResultCode}] снятия краткого отчёта по терминалу. Обратитесь к специалисту.", ELogStatus.Warning, false);
                    return false;
                }

                data.BankSlip = Response.Slip;

                data.Response = AppLogs.MessageLog("Х-отчет по картам [краткий отчет] выполнен успешно!", ELogStatus.Error, false);

                AppLogs.MessageLog($"Cheque от терминала:\n{data.BankSlip}", ELogStatus.Error, false);

                return true;
            }
            catch (Exception ex)
            {
                data.Response = AppLogs.MessageLog(ex, "Ошибка снятия краткого отчёта по терминалу. Обратитесь к специалисту.", ELogStatus.Error, false, true);
                return false;
            }
        }

        public bool Sale(ref DataTemplate data)
        {
            try
            {
                if (!Load(ref data)) return false;

                decimal amount;
                amount = 0;

                // Only rows whose ID is 3 add to the amount; every other row is ignored, so with
                // no such rows a zero amount is sent.
                foreach (System.Data.DataRow row in data.dtPayClientSum.Rows)
                {
                    var rowID = Convert.ToInt32(row["ID"]);

                    if (rowID == 3)
                        amount += Convert.ToDecimal(row["Sum"]);
                }

                // TypeOperation 2 sends a sale; any other value sends a refund.
                Request.OperationCode = data.TypeOperation == 2 ? CodeSale : CodeRefundSale;

                // The amount goes to the terminal as a string of minor units: 150.25 becomes
                // 15025, and 1234.565 gives 123456.5, which Convert.ToInt32 rounds half to even to
                // 123456. A total too large for an int throws OverflowException, which the catch
                // below reports.
                Request.Amount = Convert.ToInt32(amount * 100).ToString();
                Request.CurrencyCode = CurrencyCode;

                ResultCode = Connector.Exchange(Request, Response, 0);

                // This checks only that the exchange itself worked; whether the host approved the
                // payment is checked next through ResponseCodeHost.
                if (ResultCode != (int)EFunc.NotError)
                {
                    data.Response = AppLogs.MessageLog($"Ошибка [{ResultCode}] проведения операции по терминалу. Обратитесь к специалисту.", ELogStatus.Warning, false);
                    return false;
                }

                // Only "000" lets the sale go on; the listed codes map to specific messages and
                // any other code is reported with its value.
                string rc = Response.ResponseCodeHost;

                switch (rc)
                {
                    case "000":
                        break;

                    case "005":
                        data.Response = $"Недостаточно суммы на балансе для оплаты.";
                        return false;

                    case "205":
                        data.Response = $"Отказ ввода ссылки на терминале.";
                        return false;

                    case "993":
                        data.Response = $"Код не был введен в отведённое время или выполнена отмена на терминале.";
                        return false;

                    case "411":
                        data.Response = $"Истекло время ожидание установки карты.";
                        return false;

                    default:
                        data.Response = $"Ошибка [{rc}] проведения операции по терминалу. Обратитесь к специалисту.";
                        return false;
                }

                // The slip is stored only after approval, so a declined operation leaves
                // data.BankSlip unchanged.
                data.BankSlip = Response.Slip;

                // The success path returns plain text and writes nothing to the log.
                data.Response = $"Успешно";

                return true;
            }
            catch (Exception ex)
            {
                data.Response = AppLogs.MessageLog(ex, "Ошибка проведения операции по терминалу. Обратитесь к специалисту.", ELogStatus.Error, false, true);
                return false;
            }
        }

        /// <summary>
        /// NotError is the only member, used to compare against the Exchange return value.
        /// </summary>
        private enum EFunc
        {
            NotError = 0
        }
    }
}
